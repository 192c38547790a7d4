/*
 * Describes media addressed by a web address or local image path, constructed with Type set to
 * WEBIMAGE.
 */
using System;

namespace Nova.MediaItem
{
    /// <summary>
    /// 网络地址媒体(WEBIMAGE：地址为网址或本地图片文件)
    /// </summary>
    [Serializable]
    public class URLMedia : BasicMedia
    {
        public URLMedia()
        {
            this.Type = MediaType.WEBIMAGE;
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string UrlAddress { get; set; }
    }
}
