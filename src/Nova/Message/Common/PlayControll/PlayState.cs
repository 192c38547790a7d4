namespace Nova.Message.Common.PlayControll
{
    /// <summary>
    /// 录制时报告的播放状态(由媒体的播放过程得出)
    /// </summary>
    public enum PlayState
    {
        /// <summary>
        /// 开始播放
        /// </summary>
        BeginToPlay,

        /// <summary>
        /// 正在播放
        /// </summary>
        Playing,

        /// <summary>
        /// 暂停
        /// </summary>
        PlayPause,

        /// <summary>
        /// 停止
        /// </summary>
        Stop
    }
}
