/*
 * Models the timed playlists of the .plym play program and the page list of the .splym sign
 * program. A TimedPlaylistData is a PlaylistData plus a TimeInf. TimeInf is either a daily
 * TimeSegmentInfoOfPlaylist, whose times are offsets within a day, or an InsertTimeInfoOfPlaylist
 * with full DateTime bounds. Both file classes load and save through XmlFile.LoadObject and
 * SaveObject, and they report failure as null or false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Nova.Xml.Files
{
    /// <summary>
    /// 节目单的播放时间
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(TimeSegmentInfoOfPlaylist))]
    [XmlInclude(typeof(InsertTimeInfoOfPlaylist))]
    public abstract class TimeInfoOfPlaylist
    {
    }

    /// <summary>
    /// 常规时段：每天StartTime到StopTime(一天之内的时刻)
    /// </summary>
    [Serializable]
    public class TimeSegmentInfoOfPlaylist : TimeInfoOfPlaylist
    {
        public TimeSegmentInfoOfPlaylist()
        {
        }

        public TimeSegmentInfoOfPlaylist(TimeSpan startTime, TimeSpan stopTime)
        {
            this.StartTime = startTime;
            this.StopTime = stopTime;
        }

        #region 属性
        /// <summary>
        /// These are time-of-day offsets. They are excluded from serialization and stored through
        /// the text properties below in xs:duration form.
        /// </summary>
        [XmlIgnore]
        public TimeSpan StartTime { get; set; }

        [XmlIgnore]
        public TimeSpan StopTime { get; set; }

        [XmlElement("StartTime")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string StartTimeText
        {
            // For example, 18:00 is written as PT18H. Invalid text throws FormatException, and the
            // Load that contains it returns null.
            get { return XmlConvert.ToString(this.StartTime); }
            set { this.StartTime = XmlConvert.ToTimeSpan(value); }
        }

        [XmlElement("StopTime")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string StopTimeText
        {
            get { return XmlConvert.ToString(this.StopTime); }
            set { this.StopTime = XmlConvert.ToTimeSpan(value); }
        }
        #endregion
    }

    /// <summary>
    /// 插播时段：从StartTime到StopTime(日期与时刻)插入播放
    /// </summary>
    [Serializable]
    public class InsertTimeInfoOfPlaylist : TimeInfoOfPlaylist
    {
        /// <summary>
        /// XmlSerializer writes DateTime natively, so unlike the daily segment this class needs no
        /// text wrapper.
        /// </summary>
        public DateTime StartTime { get; set; }

        public DateTime StopTime { get; set; }
    }

    /// <summary>
    /// 带播放时间的节目单：专业播放方案(.plym)的一个时段
    /// </summary>
    [Serializable]
    public class TimedPlaylistData : PlaylistData
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor. TimeInf is declared as the abstract
        /// base, and the XmlInclude attributes on that base let the serializer write and read
        /// either derived type through xsi:type.
        /// </summary>
        public TimedPlaylistData()
        {
        }

        /// <summary>
        /// 由节目单与播放时间组成一个时段
        /// </summary>
        public TimedPlaylistData(PlaylistData playlist, TimeInfoOfPlaylist timeInf)
        {
            // playlist must not be null, since its members are read directly. Only Name,
            // GlobalPage and PageList are taken from it.
            this.Name = playlist.Name;
            this.GlobalPage = playlist.GlobalPage;
            this.PageList = playlist.PageList;
            this.TimeInf = timeInf;
        }

        /// <summary>
        /// 播放时间：常规时段(TimeSegmentInfoOfPlaylist)或插播时段
        /// </summary>
        public TimeInfoOfPlaylist TimeInf { get; set; }
    }

    /// <summary>
    /// 专业播放方案文件(.plym)：各时段的节目单
    /// </summary>
    [Serializable]
    [XmlRoot("PlayProgram")]
    public class PlayProgramFile
    {
        #region 字段
        private List<TimedPlaylistData> _timedPlaylistList = new List<TimedPlaylistData>();
        #endregion

        #region 属性
        public List<TimedPlaylistData> TimedPlaylistList
        {
            get { return this._timedPlaylistList; }
            // Assigning null keeps an empty list, so TimedPlaylistList is never null, even for a
            // file with no entries.
            set { this._timedPlaylistList = value ?? new List<TimedPlaylistData>(); }
        }
        #endregion

        #region 文件
        /// <summary>
        /// 读取.plym文件；失败时返回null
        /// </summary>
        public static PlayProgramFile Load(string filePath)
        {
            // Any read or parse failure, including an unknown TimeInf type, yields null instead of
            // an exception.
            return XmlFile.LoadObject<PlayProgramFile>(filePath);
        }

        /// <summary>
        /// 保存为.plym文件
        /// </summary>
        public bool Save(string filePath)
        {
            return XmlFile.SaveObject(this, filePath);
        }
        #endregion
    }

    /// <summary>
    /// 标牌播放方案文件(.splym)：依次播放的页面
    /// </summary>
    [Serializable]
    [XmlRoot("SignPlayProgram")]
    public class SignPlayProgramFile
    {
        #region 字段
        private List<PageInfoOfPlaylist> _pageList = new List<PageInfoOfPlaylist>();
        #endregion

        #region 属性
        public string Name { get; set; }

        public List<PageInfoOfPlaylist> PageList
        {
            get { return this._pageList; }
            // Follows the same null-to-empty rule as the other list properties.
            set { this._pageList = value ?? new List<PageInfoOfPlaylist>(); }
        }
        #endregion

        #region 文件
        /// <summary>
        /// 读取.splym文件；失败时返回null
        /// </summary>
        public static SignPlayProgramFile Load(string filePath)
        {
            return XmlFile.LoadObject<SignPlayProgramFile>(filePath);
        }

        /// <summary>
        /// 保存为.splym文件
        /// </summary>
        public bool Save(string filePath)
        {
            // Returns false instead of throwing when the path cannot be written or serialization
            // fails.
            return XmlFile.SaveObject(this, filePath);
        }
        #endregion
    }
}
