using System;

namespace Nova.FilePlayers
{
    /// <summary>
    /// 单个媒体播放任务的进程(播放器随媒体播放事件报告)：开始(Ready)、正在播放(Running)、
    /// 继续(Updated)，然后以其余之一结束。播放日志只记录结束的进程。
    /// </summary>
    [Serializable]
    public enum SingleMissionProcess
    {
        /// <summary>
        /// 无
        /// </summary>
        It_Is_None,
        /// <summary>
        /// 开始播放一个媒体
        /// </summary>
        It_Is_Ready,
        /// <summary>
        /// 正在播放
        /// </summary>
        It_Is_Running,
        /// <summary>
        /// 暂停后继续或重新播放
        /// </summary>
        It_Is_Updated,
        /// <summary>
        /// 被打断或停止
        /// </summary>
        It_Is_Invalid,
        /// <summary>
        /// 播放错误
        /// </summary>
        It_Is_Error,
        /// <summary>
        /// 播放断片层出错
        /// </summary>
        It_Is_Slice_Error,
        /// <summary>
        /// 丢帧
        /// </summary>
        It_Is_Slice_Miss,
        /// <summary>
        /// Script中断
        /// </summary>
        It_Is_Script_Esc,
        /// <summary>
        /// 媒体时间计数中
        /// </summary>
        It_Is_CD,
        /// <summary>
        /// 播放完
        /// </summary>
        It_Is_OK,
        /// <summary>
        /// 播放结束
        /// </summary>
        It_Is_Over
    }
}
