using System;

namespace Nova.Players
{
    /// <summary>
    /// 播放器的状态(每个状态一个成员)
    /// </summary>
    [Serializable]
    public enum PlayerState
    {
        /// <summary>
        /// 停止(空闲，未播放)
        /// </summary>
        Stopped,
        /// <summary>
        /// 播放中
        /// </summary>
        Playing,
        /// <summary>
        /// 在发送卡上播放中(本机不进入此状态)
        /// </summary>
        PlayingInSendCard,
        /// <summary>
        /// 暂停：当前媒体停在原处
        /// </summary>
        Paused,
        /// <summary>
        /// 正在停止
        /// </summary>
        Stoping,
        /// <summary>
        /// 只播一遍的节目播放完毕
        /// </summary>
        Ended,
        /// <summary>
        /// 预览中
        /// </summary>
        Preview,
        /// <summary>
        /// 出错：没有可播放的节目
        /// </summary>
        Error,
        /// <summary>
        /// 已关闭(释放)
        /// </summary>
        Closed
    }

    /// <summary>
    /// 播放器状态改变的事件
    /// </summary>
    public delegate void PlayStatusChangedEventHandle(object sender, PlayerState plyState);
}
