/*
 * Reads and writes the legacy .sch schedule through XmlSerializer. ScheduleFile holds one
 * ScreenScheduleInfo per screen, and each of those lists ScheduleItemInfo entries that pair a
 * playlist file with a start and a stop time. Load and Save hand off to XmlFile.LoadObject and
 * SaveObject, so a missing or malformed file loads as null and a failed write returns false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace Nova.Xml.Files
{
    /// <summary>
    /// 旧版排程文件(.sch)的一项：某时段播放一个.pgst节目单
    /// </summary>
    [Serializable]
    public class ScheduleItemInfo
    {
        /// <summary>
        /// 节目单文件；相对路径相对于.sch文件所在的文件夹
        /// </summary>
        public string PlaylistFile { get; set; }

        /// <summary>
        /// XmlSerializer does not write TimeSpan values usefully, so StartTime and StopTime are
        /// left out here and carried by the StartTimeText and StopTimeText elements instead.
        /// </summary>
        [XmlIgnore]
        public TimeSpan StartTime { get; set; }

        [XmlIgnore]
        public TimeSpan StopTime { get; set; }

        [XmlElement("StartTime")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string StartTimeText
        {
            // XmlConvert uses the xs:duration form, so 8 h 30 min is written as PT8H30M. Text that
            // doesn't parse throws FormatException, and then the whole Load returns null.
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
    }

    /// <summary>
    /// 旧版排程文件(.sch)中一个显示屏的排程
    /// </summary>
    [Serializable]
    public class ScreenScheduleInfo
    {
        private List<ScheduleItemInfo> _itemList = new List<ScheduleItemInfo>();

        public int ScreenIndex { get; set; }

        public List<ScheduleItemInfo> ItemList
        {
            get { return this._itemList; }
            // A null assignment becomes an empty list, so ItemList is never null even after
            // deserialization.
            set { this._itemList = value ?? new List<ScheduleItemInfo>(); }
        }
    }

    /// <summary>
    /// 旧版排程文件(.sch)：各显示屏按时段播放的.pgst节目单
    /// </summary>
    [Serializable]
    [XmlRoot("Schedule")]
    public class ScheduleFile
    {
        private List<ScreenScheduleInfo> _screenList = new List<ScreenScheduleInfo>();

        public List<ScreenScheduleInfo> ScreenList
        {
            get { return this._screenList; }
            set { this._screenList = value ?? new List<ScreenScheduleInfo>(); }
        }

        /// <summary>
        /// 读取.sch文件；失败时返回null
        /// </summary>
        public static ScheduleFile Load(string filePath)
        {
            return XmlFile.LoadObject<ScheduleFile>(filePath);
        }

        /// <summary>
        /// 保存为.sch文件
        /// </summary>
        public bool Save(string filePath)
        {
            return XmlFile.SaveObject(this, filePath);
        }
    }
}
