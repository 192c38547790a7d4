/*
 * Holds a page's serializable play settings: the play mode, the repeat count or fixed duration it
 * uses, and the background image and music. Duration is kept as a TimeSpan. It is written to XML
 * as an xs:duration element named Duration via DurationText. PlayTimes starts at 1 and the music
 * list starts empty. The checksum string starts empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Nova.MediaItem
{
    /// <summary>
    /// 页面的播放方式
    /// </summary>
    [Serializable]
    public enum PagePlayType
    {
        /// <summary>
        /// 按次数播放：最长窗口的媒体播放PlayTimes遍
        /// </summary>
        TimePlay,
        /// <summary>
        /// 按最长窗口播放一遍
        /// </summary>
        CountPlay,
        /// <summary>
        /// 按固定时长(Duration)播放
        /// </summary>
        LengthOfTime
    }

    /// <summary>
    /// 页面的属性：名称、播放方式、背景图片与背景音乐
    /// </summary>
    [Serializable]
    public class PagePropertyInfo
    {
        #region 字段
        /// <summary>
        /// Starts empty so callers can add to BackMusicList straight after construction.
        /// </summary>
        private List<string> _backMusicList = new List<string>();
        #endregion

        #region 属性
        /// <summary>
        /// 页面名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 播放方式
        /// </summary>
        public PagePlayType PagePlayType { get; set; }

        /// <summary>
        /// 播放次数(TimePlay)
        /// </summary>
        public int PlayTimes { get; set; } = 1;

        /// <summary>
        /// 播放时长(LengthOfTime)
        /// </summary>
        [XmlIgnore]
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// 时长在XML中的写法(xs:duration)
        /// </summary>
        [XmlElement("Duration")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string DurationText
        {
            get { return XmlConvert.ToString(this.Duration); }
            // A missing or empty Duration element deserializes as zero; "PT30S" gives 30 seconds.
            set { this.Duration = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value); }
        }

        /// <summary>
        /// 背景图片的路径
        /// </summary>
        public string BackgroundImagePath { get; set; }

        /// <summary>
        /// 背景音乐的路径
        /// </summary>
        public List<string> BackMusicList
        {
            get { return this._backMusicList; }
            // Null is replaced by an empty list, so BackMusicList is never null after any
            // assignment.
            set { this._backMusicList = value ?? new List<string>(); }
        }

        /// <summary>
        /// 随方案保存的背景文件MD5校验码(见SelmeTro.Codec.PageMd5Caculator)
        /// </summary>
        public string CustomObjString { get; set; } = "";
        #endregion
    }
}
