/*
 * Turns a file path into a media item for the editor. It picks picture, audio, .swf or video by
 * extension, honours the IsSupport switches, and remembers the folder of the last file added.
 */
using System;
using System.IO;
using Nova.MediaItem;

namespace SelmeTro.Common
{
    /// <summary>
    /// 从文件创建媒体；IsSupport*限定编辑模式下可加入的文件种类
    /// </summary>
    public static class FileMediaCreator
    {
        #region 字段
        /// <summary>
        /// The extension lists don't overlap, so at most one branch below can match a given
        /// extension.
        /// </summary>
        private static readonly string[] _picExtensions = { ".jpg", ".jpeg", ".bmp", ".png", ".gif", ".tif", ".tiff" };
        private static readonly string[] _audioExtensions = { ".mp3", ".wav", ".wma", ".aac", ".mid" };
        private static readonly string[] _flashExtensions = { ".swf" };
        private static readonly string[] _videoExtensions = { ".avi", ".mp4", ".wmv", ".mpg", ".mpeg", ".mov", ".mkv", ".flv", ".rmvb", ".asf", ".vob" };
        #endregion

        #region 属性
        /// <summary>
        /// 上次加入媒体文件的文件夹
        /// </summary>
        public static string FileDefaultDir { get; set; }

        /// <summary>
        /// 可加入音频
        /// </summary>
        public static bool IsSupportAudio { get; set; } = true;

        /// <summary>
        /// 可加入视频等媒体文件
        /// </summary>
        public static bool IsSupportFile { get; set; } = true;

        /// <summary>
        /// 可加入Flash
        /// </summary>
        public static bool IsSupportFlash { get; set; } = true;

        /// <summary>
        /// 可加入图片
        /// </summary>
        public static bool IsSupportPic { get; set; } = true;
        #endregion

        #region 公共函数
        /// <summary>
        /// 由文件创建媒体(名称为文件名，时长10秒)，记下其文件夹为FileDefaultDir；
        /// 种类不受支持或未知时返回null
        /// </summary>
        public static FileMedia CreateFileMedia(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }
            // Extensions are compared in lower case, so ".JPG" matches. A path without an
            // extension gives "" and falls through to null.
            string ext = Path.GetExtension(filePath).ToLowerInvariant();
            MediaType type;
            // Each kind is accepted only while its switch is on. A disabled kind returns null
            // instead of being created as another kind.
            if (Array.IndexOf(_picExtensions, ext) >= 0 && IsSupportPic)
            {
                type = MediaType.PICTURE;
            }
            else if (Array.IndexOf(_audioExtensions, ext) >= 0 && IsSupportAudio)
            {
                type = MediaType.AUDIO;
            }
            else if (Array.IndexOf(_flashExtensions, ext) >= 0 && IsSupportFlash)
            {
                type = MediaType.FLASH;
            }
            else if (Array.IndexOf(_videoExtensions, ext) >= 0 && IsSupportFile)
            {
                type = MediaType.VIDEO;
            }
            else
            {
                return null;
            }
            // Pictures become StaticFileMedia, the subtype that also carries a MusicPath. All
            // other kinds are plain FileMedia.
            FileMedia media = type == MediaType.PICTURE ? new StaticFileMedia() : new FileMedia();
            media.Type = type;
            media.Name = Path.GetFileNameWithoutExtension(filePath);
            media.Path = filePath;
            media.PlayDuration = new MediaPlayDuration(TimeSpan.FromSeconds(10));
            // FileDefaultDir changes only when a media item is actually created.
            FileDefaultDir = Path.GetDirectoryName(filePath);
            return media;
        }
        #endregion
    }
}
