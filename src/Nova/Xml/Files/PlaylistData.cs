/*
 * Object model of a regular playlist as XmlSerializer writes it. PlaylistData holds an optional
 * global page and an ordered page list; each page holds its property and windows, and each window
 * holds its region and media. The XmlInclude on PlaylistData lets the serializer accept a
 * TimedPlaylistData where a PlaylistData is declared. The list and property setters turn null into
 * a new empty object, so readers can walk the tree without null checks, apart from GlobalPage.
 * Load and Save hand the work to XmlFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using Nova.MediaItem;

namespace Nova.Xml.Files
{
    /// <summary>
    /// 页面中的一个播放窗口：区域与依次播放的媒体
    /// </summary>
    [Serializable]
    public class WindowInfoOfPlaylist
    {
        #region 字段
        private List<BasicMedia> _mediaList = new List<BasicMedia>();
        #endregion

        #region 属性
        /// <summary>
        /// 窗口名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 窗口在页面中的区域
        /// </summary>
        [XmlIgnore]
        public Rectangle Region { get; set; }

        /// <summary>
        /// 区域在XML中的写法("X, Y, Width, Height")
        /// </summary>
        [XmlElement("Region")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string RegionText
        {
            // Uses the same "X, Y, Width, Height" invariant text as the log's window rectangle,
            // under the element name Region.
            get { return TypeDescriptor.GetConverter(typeof(Rectangle)).ConvertToInvariantString(this.Region); }
            set { this.Region = (Rectangle)TypeDescriptor.GetConverter(typeof(Rectangle)).ConvertFromInvariantString(value); }
        }

        /// <summary>
        /// 窗口的媒体
        /// </summary>
        public List<BasicMedia> MediaList
        {
            get { return this._mediaList; }
            // A null assignment becomes a new empty list, so MediaList is never null.
            set { this._mediaList = value ?? new List<BasicMedia>(); }
        }
        #endregion
    }

    /// <summary>
    /// 节目单的一页：页面属性与其窗口
    /// </summary>
    [Serializable]
    public class PageInfoOfPlaylist
    {
        #region 字段
        private PagePropertyInfo _pageProperty = new PagePropertyInfo();
        private List<WindowInfoOfPlaylist> _windowList = new List<WindowInfoOfPlaylist>();
        #endregion

        #region 属性
        /// <summary>
        /// 页面属性
        /// </summary>
        public PagePropertyInfo PageProperty
        {
            get { return this._pageProperty; }
            // Never null: a null assignment becomes a default PagePropertyInfo.
            set { this._pageProperty = value ?? new PagePropertyInfo(); }
        }

        /// <summary>
        /// 页面的窗口
        /// </summary>
        public List<WindowInfoOfPlaylist> WindowList
        {
            get { return this._windowList; }
            set { this._windowList = value ?? new List<WindowInfoOfPlaylist>(); }
        }
        #endregion
    }

    /// <summary>
    /// 常规节目单(.pgst)：依次播放的页面，另可有一个全程播放的全局页
    /// </summary>
    [Serializable]
    [XmlRoot("PlaylistData")]
    [XmlInclude(typeof(TimedPlaylistData))]
    public class PlaylistData
    {
        #region 字段
        /// <summary>
        /// Unlike the other members, GlobalPage stays null when there is none. XmlSerializer leaves
        /// a null element out on save, and leaves the property null on load when the element is
        /// missing.
        /// </summary>
        private List<PageInfoOfPlaylist> _pageList = new List<PageInfoOfPlaylist>();
        #endregion

        #region 属性
        /// <summary>
        /// 节目单名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 全局页(与各页同时播放)，没有时为null
        /// </summary>
        public PageInfoOfPlaylist GlobalPage { get; set; }

        /// <summary>
        /// 依次播放的页面
        /// </summary>
        public List<PageInfoOfPlaylist> PageList
        {
            get { return this._pageList; }
            set { this._pageList = value ?? new List<PageInfoOfPlaylist>(); }
        }
        #endregion

        #region 文件
        /// <summary>
        /// 读取.pgst文件；失败时返回null
        /// </summary>
        public static PlaylistData Load(string filePath)
        {
            return XmlFile.LoadObject<PlaylistData>(filePath);
        }

        /// <summary>
        /// 保存为.pgst文件
        /// </summary>
        public bool Save(string filePath)
        {
            return XmlFile.SaveObject(this, filePath);
        }
        #endregion
    }
}
