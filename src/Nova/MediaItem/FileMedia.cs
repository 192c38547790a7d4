using System;

namespace Nova.MediaItem
{
    /// <summary>
    /// 文件媒体(图片、视频、音频、Flash)
    /// </summary>
    [Serializable]
    public class FileMedia : BasicMedia
    {
        /// <summary>
        /// 媒体文件的路径
        /// </summary>
        public string Path { get; set; }
    }

    /// <summary>
    /// 静态文件媒体：可带背景音乐
    /// </summary>
    [Serializable]
    public class StaticFileMedia : FileMedia
    {
        /// <summary>
        /// 背景音乐的路径
        /// </summary>
        public string MusicPath { get; set; }
    }
}
