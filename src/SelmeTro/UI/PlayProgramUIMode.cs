using System;

namespace SelmeTro.UI
{
    /// <summary>
    /// UC_PlayProgram的编辑方式
    /// </summary>
    public enum PlayProgramUIMode
    {
        /// <summary>
        /// 常规节目单：全天播放一个节目单
        /// </summary>
        PlayList,
        /// <summary>
        /// 专业播放方案：按时段播放各节目单
        /// </summary>
        PlayProgram,
        /// <summary>
        /// 旧版本的节目单(与PlayList相同，打开文件时不转换格式)
        /// </summary>
        OldVersion
    }
}
