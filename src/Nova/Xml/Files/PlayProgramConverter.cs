using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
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

        [XmlIgnore]
        public TimeSpan StartTime { get; set; }

        [XmlIgnore]
        public TimeSpan StopTime { get; set; }

        [XmlElement("StartTime")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string StartTimeText
        {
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

    /// <summary>
    /// 把旧版的.pgst节目单与.sch排程转换为专业播放方案(.plym)
    /// </summary>
    public static class PlayProgramConverter
    {
        /// <summary>
        /// .pgst节目单转为只有一个全天时段的.plym方案
        /// </summary>
        public static bool PgstToPlayProgram(string pgstFile, string playProgramFile)
        {
            PlaylistData playlist = PlaylistData.Load(pgstFile);
            if (playlist == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(playlist.Name))
            {
                playlist.Name = Path.GetFileNameWithoutExtension(pgstFile);
            }
            PlayProgramFile program = new PlayProgramFile();
            program.TimedPlaylistList.Add(new TimedPlaylistData(playlist,
                new TimeSegmentInfoOfPlaylist(TimeSpan.Zero, TimeSpan.FromDays(1))));
            return program.Save(playProgramFile);
        }

        /// <summary>
        /// .sch排程中第screenIndex个显示屏的排程转为.plym方案：每项为一个常规时段；
        /// 该屏没有排程或某个节目单读不出时失败
        /// </summary>
        public static bool SchToPlayProgram(int screenIndex, string schFile, string playProgramFile)
        {
            ScheduleFile schedule = ScheduleFile.Load(schFile);
            if (schedule == null)
            {
                return false;
            }
            ScreenScheduleInfo screenSchedule = schedule.ScreenList.Find(s => s.ScreenIndex == screenIndex);
            if (screenSchedule == null)
            {
                return false;
            }
            string schDir = Path.GetDirectoryName(schFile);
            PlayProgramFile program = new PlayProgramFile();
            foreach (ScheduleItemInfo item in screenSchedule.ItemList)
            {
                if (string.IsNullOrEmpty(item.PlaylistFile))
                {
                    return false;
                }
                string pgstFile = Path.IsPathRooted(item.PlaylistFile) || string.IsNullOrEmpty(schDir)
                    ? item.PlaylistFile : Path.Combine(schDir, item.PlaylistFile);
                PlaylistData playlist = PlaylistData.Load(pgstFile);
                if (playlist == null)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(playlist.Name))
                {
                    playlist.Name = Path.GetFileNameWithoutExtension(pgstFile);
                }
                program.TimedPlaylistList.Add(new TimedPlaylistData(playlist,
                    new TimeSegmentInfoOfPlaylist(item.StartTime, item.StopTime)));
            }
            return program.Save(playProgramFile);
        }
    }
}
