/*
 * Defines the XML-serializable base media record (type, name, play duration, background image,
 * saved checksum string) and a wrapper for the duration. The wrapper keeps a TimeSpan but excludes
 * it from XML. It writes the value as xs:duration text through TimeSpanText instead. The
 * XmlInclude attributes let a member typed as BasicMedia hold any of the listed subclasses when
 * serialized.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Nova.MediaItem
{
    /// <summary>
    /// 媒体的播放时长
    /// </summary>
    [Serializable]
    public class MediaPlayDuration
    {
        #region 属性
        /// <summary>
        /// 时长
        /// </summary>
        [XmlIgnore]
        public TimeSpan TimeSpan { get; set; }

        /// <summary>
        /// 时长在XML中的写法(xs:duration)
        /// </summary>
        [XmlText]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string TimeSpanText
        {
            get { return XmlConvert.ToString(this.TimeSpan); }
            // Empty or null text reads as zero rather than throwing; for example "PT1M30S" becomes
            // 90 seconds.
            set { this.TimeSpan = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value); }
        }
        #endregion

        public MediaPlayDuration()
        {
        }

        public MediaPlayDuration(TimeSpan timeSpan)
        {
            this.TimeSpan = timeSpan;
        }
    }

    /// <summary>
    /// 媒体的基类：名称、播放时长、背景图片
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(FileMedia))]
    [XmlInclude(typeof(StaticFileMedia))]
    [XmlInclude(typeof(URLMedia))]
    [XmlInclude(typeof(DataBaseMedia))]
    public class BasicMedia : IMedia
    {
        #region 字段
        private MediaPlayDuration _playDuration = new MediaPlayDuration();
        #endregion

        #region 属性
        /// <summary>
        /// 媒体的种类
        /// </summary>
        public MediaType Type { get; set; }

        /// <summary>
        /// 媒体名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 播放时长
        /// </summary>
        public MediaPlayDuration PlayDuration
        {
            get { return this._playDuration; }
            // A null assignment is replaced with a zero duration, so PlayDuration.TimeSpan never
            // dereferences null; GetMediaDuration in MediaItemPlayer relies on this.
            set { this._playDuration = value ?? new MediaPlayDuration(); }
        }

        /// <summary>
        /// 背景图片的路径
        /// </summary>
        public string BackImagePath { get; set; }

        /// <summary>
        /// 随方案保存的MD5校验码(见SelmeTro.Codec.MediaMd5Caculator)
        /// </summary>
        public string CustomObjString { get; set; } = "";
        #endregion
    }
}
