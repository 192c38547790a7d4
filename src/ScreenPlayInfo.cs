/*
 * Plain data holders that describe what a screen is playing. They carry flags for the current and
 * next playlist and for the basic and global pages, and each page lists its windows with their
 * current and next media names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GallaRex
{
    /// <summary>
    /// 一个显示屏上当前播放的交互信息(时段、页面、窗口及其中的媒体)
    /// </summary>
    public class ScreenPlayInfo
    {
        /// <summary>
        /// 一个页面的播放信息
        /// </summary>
        public class PagePlayInfo
        {
            /// <summary>
            /// A fresh PagePlayInfo describes an empty page with no name and no windows.
            /// </summary>
            public bool IsPageEmpty = true;
            public string PageName = "";
            public List<WindowPlayInfo> PlayWindowList = new List<WindowPlayInfo>();
        }

        public bool IsPlaySchedualFile = true;
        public bool IsHasCurrentPlaylist;
        public bool IsCurPlaylistOK;
        public bool IsHasNextPlaylist;
        public bool IsHasBasicPage;
        public bool IsHasGlobalPage;
        public PagePlayInfo BasicPage = new PagePlayInfo();
        public PagePlayInfo GlobalPage = new PagePlayInfo();
    }

    /// <summary>
    /// 页面上一个播放窗口的当前媒体和下一个媒体
    /// </summary>
    public class WindowPlayInfo
    {
        public string WindowName = "";
        public Rectangle WindowRect;
        public string CurrentMediaName = "";
        public string NextMediaName = "";
    }
}
