using System;

namespace SelmeTro.Player
{
    /// <summary>
    /// 紧急插播的状态(每个状态一个成员)
    /// </summary>
    [Serializable]
    public enum EmergencyPlayState
    {
        /// <summary>
        /// 没有插播在播(未开始或已停止)
        /// </summary>
        Stop,
        /// <summary>
        /// 插播中
        /// </summary>
        Playing,
        /// <summary>
        /// 插播暂停
        /// </summary>
        Pause
    }
}
