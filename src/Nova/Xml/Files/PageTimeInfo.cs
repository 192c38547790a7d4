/*
 * Plain data holders with no behaviour: a page's theoretical and actual play time, and, for
 * recording, a display with the time segments of its scheme. Fields and properties are read and
 * written directly, and nothing checks their values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Nova.Xml.Files
{
    /// <summary>
    /// 页面的播放时长
    /// </summary>
    public class PageTimeInfo
    {
        /// <summary>
        /// 按媒体时长计算的理论时长
        /// </summary>
        public TimeSpan pageTheoryTime;

        /// <summary>
        /// 实际时长
        /// </summary>
        public TimeSpan pageActualTime;

        /// <summary>
        /// 页面名称
        /// </summary>
        public string pageName;
    }

    /// <summary>
    /// 录制用：方案的一个时段
    /// </summary>
    public class TimeSegmentTimeInfo
    {
        /// <summary>
        /// 是否为常规时段(否则为插播时段)
        /// </summary>
        public bool IsRegularSegment { get; set; }

        /// <summary>
        /// 时段名称
        /// </summary>
        public string TimeSegment { get; set; }

        /// <summary>
        /// 时段在方案中的位置
        /// </summary>
        public int TimeSegmentIndex { get; set; }
    }

    /// <summary>
    /// 录制用：一个显示屏及其方案的时段
    /// </summary>
    public class DisplayTimeSegmentInfo
    {
        #region 字段
        /// <summary>
        /// Starts empty, so a new instance has a list to add to; the setter stores whatever it is
        /// given, null included.
        /// </summary>
        private List<TimeSegmentTimeInfo> _timeSegmentInfoList = new List<TimeSegmentTimeInfo>();
        #endregion

        public string DisplayName { get; set; }

        public int DisplayIndex { get; set; }

        public Rectangle Region { get; set; }

        public List<TimeSegmentTimeInfo> TimeSegmentInfoList
        {
            get { return this._timeSegmentInfoList; }
            set { this._timeSegmentInfoList = value; }
        }
    }
}
