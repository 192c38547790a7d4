using System;

namespace Nova.MediaItem
{
    /// <summary>
    /// 媒体的种类
    /// </summary>
    [Serializable]
    public enum MediaType
    {
        /// <summary>
        /// 图片
        /// </summary>
        PICTURE,
        /// <summary>
        /// 视频
        /// </summary>
        VIDEO,
        /// <summary>
        /// 音频
        /// </summary>
        AUDIO,
        /// <summary>
        /// Flash
        /// </summary>
        FLASH,
        /// <summary>
        /// 文本
        /// </summary>
        TEXT,
        /// <summary>
        /// 网络图片(地址可为网址或本地文件)
        /// </summary>
        WEBIMAGE,
        /// <summary>
        /// 数据库
        /// </summary>
        DATABASE
    }

    /// <summary>
    /// 媒体
    /// </summary>
    public interface IMedia
    {
        /// <summary>
        /// 媒体的种类
        /// </summary>
        MediaType Type { get; }
    }
}
