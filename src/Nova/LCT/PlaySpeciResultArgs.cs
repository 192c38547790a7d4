using System;
using Nova.Message.Common.PlayControll;

namespace Nova.LCT
{
    /// <summary>
    /// 录制时请求播放指定内容的结果, 及录制屏上媒体的播放状态
    /// </summary>
    public class PlaySpeciResultArgs : EventArgs
    {
        /// <summary>
        /// 播放是否已启动
        /// </summary>
        public bool IsSetPlayFlag { get; set; }

        /// <summary>
        /// 未能启动时的原因
        /// </summary>
        public string PlayResult { get; set; } = "";

        /// <summary>
        /// 录制窗口给出的标记, 随播放状态带回
        /// </summary>
        public object Tag { get; set; }

        public PlayState State { get; set; }
    }
}
