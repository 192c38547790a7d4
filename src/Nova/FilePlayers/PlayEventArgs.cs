using System;
using System.Drawing;
using Nova.MediaItem;

namespace Nova.FilePlayers
{
    #region 委托
    public delegate void MediaInWindowOfPagePlayEventHandler(object sender, MediaInWindowOfPagePlayEventArgs e);

    public delegate void NextMediaInWindowOfPageEventHandler(object sender, NextMediaInWindowOfPageEventArgs e);

    public delegate void PagePlayEventHandler(object sender, PagePlayEventArgs e);

    public delegate void PreparePlayMediaOfPageEventHandler(object sender, PreparePlayMediaOfPageEventArgs e);
    #endregion

    /// <summary>
    /// 页面播放的状态
    /// </summary>
    [Serializable]
    public enum PageStatus
    {
        /// <summary>
        /// 开始播放
        /// </summary>
        PlayStart,
        /// <summary>
        /// 切换到另一页
        /// </summary>
        PageChanged,
        /// <summary>
        /// 一页播放结束
        /// </summary>
        PagePlayEnd,
        /// <summary>
        /// 停止
        /// </summary>
        Stop,
        /// <summary>
        /// 播放进程已停止
        /// </summary>
        PlayProcessStopped,
        /// <summary>
        /// 没有节目单文件
        /// </summary>
        NoPlaylistFile,
        /// <summary>
        /// 节目单里没有页面
        /// </summary>
        NoPagePlaylistFile
    }

    /// <summary>
    /// 单个媒体的播放事件参数
    /// </summary>
    public class MediaPlayEventArgs : EventArgs
    {
        /// <summary>
        /// 播放的媒体
        /// </summary>
        public IMedia plyItem;

        /// <summary>
        /// 播放进程
        /// </summary>
        public SingleMissionProcess plyProcess;

        /// <summary>
        /// 媒体开始播放的时刻
        /// </summary>
        public DateTime PlayTime { get; set; }

        /// <summary>
        /// 报告此进程的时刻
        /// </summary>
        public DateTime ProcessTime { get; set; }
    }

    /// <summary>
    /// 页面某窗口中媒体的播放事件参数
    /// </summary>
    public class MediaInWindowOfPagePlayEventArgs : EventArgs
    {
        public MediaPlayEventArgs MediaPlayEventArgs { get; set; }

        public int PageIndex { get; set; }

        public string PageName { get; set; }

        public int WindowIndex { get; set; }

        public string WindowName { get; set; }

        public Rectangle WindowRegion { get; set; }
    }

    /// <summary>
    /// 页面某窗口中下一个媒体的事件参数
    /// </summary>
    public class NextMediaInWindowOfPageEventArgs : EventArgs
    {
        public int WindowIndex { get; set; }

        public string WindowName { get; set; }

        public Rectangle WindowRegion { get; set; }

        /// <summary>
        /// 下一个媒体，没有时为null
        /// </summary>
        public IMedia NextMedia { get; set; }
    }

    /// <summary>
    /// 页面播放事件参数
    /// </summary>
    public class PagePlayEventArgs : EventArgs
    {
        public PageStatus PageStatus { get; set; }

        /// <summary>
        /// 页面的属性
        /// </summary>
        public PagePropertyInfo PagePropertyInf { get; set; }

        /// <summary>
        /// 页面的窗口数
        /// </summary>
        public int PlayWindowCount { get; set; }
    }

    /// <summary>
    /// 即将播放页面中某个媒体的事件参数
    /// </summary>
    public class PreparePlayMediaOfPageEventArgs : EventArgs
    {
        public IMedia Media { get; set; }
    }

    /// <summary>
    /// 即将播放页面背景音乐的事件参数
    /// </summary>
    public class PreparePlayBackMusicEventArgs : EventArgs
    {
    }
}
