/*
 * Builds and inspects playlist pages for the editors: making a new page with one full-screen
 * window, picking an unused page name, working out how long a page plays and the text shown for it
 * in the page list. It also answers whether a set of pages has any media or any content at all,
 * writes or clears MD5 strings on page backgrounds and media, and repoints every file path at a
 * given media folder. Every method is static, works only on the pages passed in and keeps no state
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using GallaRex;
using Nova.MediaItem;
using Nova.Xml.Files;
using SelmeTro.Codec;

[assembly: InternalsVisibleTo("GallaRex.Tests")]

namespace SelmeTro.UI
{
    /// <summary>
    /// 编辑器共用的页面处理：新建页面、页面时长、方案是否有内容、MD5校验码、媒体所在文件夹
    /// </summary>
    internal static class PlayProgramPages
    {
        #region 页面
        /// <summary>
        /// 新建一页：只有一个覆盖整个显示窗口的播放窗口，按最长窗口播放一遍
        /// </summary>
        internal static PageInfoOfPlaylist NewPage(string name, Size screenSize)
        {
            // The page starts as CountPlay, so GetPageDuration reports one pass of its longest
            // window. With the default text the only window is named "窗口1". It covers the whole
            // screen from the top-left corner, so a 1920×1080 screen gives Rectangle(0, 0, 1920,
            // 1080).
            PageInfoOfPlaylist page = new PageInfoOfPlaylist();
            page.PageProperty.Name = name;
            page.PageProperty.PagePlayType = PagePlayType.CountPlay;
            WindowInfoOfPlaylist window = new WindowInfoOfPlaylist();
            window.Name = FormMain.GetLangInfoText("WindowDefaultName", "窗口") + 1;
            window.Region = new Rectangle(Point.Empty, screenSize);
            page.WindowList.Add(window);
            return page;
        }

        /// <summary>
        /// 不与已有页面重名的页面名称：页面1、页面2…
        /// </summary>
        internal static string NewPageName(List<PageInfoOfPlaylist> pageList)
        {
            // Counts up from 1 and returns the first name no page already has, so pages "页面1" and
            // "页面3" give "页面2". The loop always ends because the list is finite. Names are
            // compared exactly, with case and spacing mattering.
            for (int n = 1; ; n++)
            {
                string name = FormMain.GetLangInfoText("PageDefaultName", "页面") + n;
                if (!pageList.Exists(p => p.PageProperty.Name == name))
                {
                    return name;
                }
            }
        }

        /// <summary>
        /// 页面播放一遍的时长：固定时长，或最长窗口的媒体时长之和(按次数播放时乘以次数)
        /// </summary>
        internal static TimeSpan GetPageDuration(PageInfoOfPlaylist page)
        {
            // A LengthOfTime page reports its fixed Duration and ignores its media. Any other play
            // type adds up each window's media play durations and keeps the largest sum.
            PagePropertyInfo property = page.PageProperty;
            if (property.PagePlayType == PagePlayType.LengthOfTime)
            {
                return property.Duration;
            }
            TimeSpan longest = TimeSpan.Zero;
            foreach (WindowInfoOfPlaylist window in page.WindowList)
            {
                TimeSpan windowTime = TimeSpan.Zero;
                foreach (BasicMedia media in window.MediaList)
                {
                    windowTime += media.PlayDuration.TimeSpan;
                }
                if (windowTime > longest)
                {
                    longest = windowTime;
                }
            }
            if (property.PagePlayType == PagePlayType.TimePlay)
            {
                // PlayTimes of zero or less counts as one pass. Windows summing to 20 s and 30 s
                // with PlayTimes 3 give 30 s × 3 = 90 s.
                return TimeSpan.FromTicks(longest.Ticks * Math.Max(property.PlayTimes, 1));
            }
            return longest;
        }

        /// <summary>
        /// 页面列表中显示的文字：名称与时长
        /// </summary>
        internal static string GetPageText(PageInfoOfPlaylist page)
        {
            TimeSpan duration = GetPageDuration(page);
            // Rebuilding the TimeSpan from days, hours, minutes and seconds drops the fractions of
            // a second. A page of 65.7 s shows as "页面1  (00:01:05)".
            return page.PageProperty.Name + "  (" + new TimeSpan(duration.Days, duration.Hours, duration.Minutes, duration.Seconds) + ")";
        }
        #endregion

        #region 方案
        /// <summary>
        /// 有页面的窗口中有媒体
        /// </summary>
        internal static bool HasMedia(IEnumerable<PageInfoOfPlaylist> pages)
        {
            // Returns true at the first window holding any media. Background images and background
            // music are not counted here.
            foreach (PageInfoOfPlaylist page in pages)
            {
                foreach (WindowInfoOfPlaylist window in page.WindowList)
                {
                    if (window.MediaList.Count > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 所有页面都没有媒体、背景图片和背景音乐
        /// </summary>
        internal static bool IsEmpty(IEnumerable<PageInfoOfPlaylist> pages)
        {
            // A background image path or any background music makes a page non-empty before media
            // are checked. pages is walked a second time through HasMedia, so it must be a
            // collection that can be enumerated more than once.
            foreach (PageInfoOfPlaylist page in pages)
            {
                if (!string.IsNullOrEmpty(page.PageProperty.BackgroundImagePath) || page.PageProperty.BackMusicList.Count > 0)
                {
                    return false;
                }
            }
            return !HasMedia(pages);
        }

        /// <summary>
        /// 写入(bMd5Code为true)或清除各页面背景与各媒体的MD5校验码
        /// </summary>
        internal static void SetMd5Code(IEnumerable<PageInfoOfPlaylist> pages, bool bMd5Code)
        {
            foreach (PageInfoOfPlaylist page in pages)
            {
                // Starts as an empty string so that clearing (bMd5Code false) stores "" on the
                // page.
                string md5String = "";
                if (bMd5Code)
                {
                    PageMd5Caculator.GetPageMd5String(page.PageProperty.BackgroundImagePath, page.PageProperty.BackMusicList,
                        false, "", out md5String);
                }
                page.PageProperty.CustomObjString = md5String;
                foreach (WindowInfoOfPlaylist window in page.WindowList)
                {
                    foreach (BasicMedia media in window.MediaList)
                    {
                        // Reset for every media item so a cleared run stores "" on each one and
                        // does not carry over the previous item's string.
                        md5String = "";
                        if (bMd5Code)
                        {
                            MediaMd5Caculator.GetMediaMd5String(media, false, "", out md5String);
                        }
                        media.CustomObjString = md5String;
                    }
                }
            }
        }

        /// <summary>
        /// 媒体文件、背景图片与背景音乐改为mediaDir中的同名文件(方案与媒体一起拷到U盘或由网络接收时)
        /// </summary>
        internal static void MoveFilesToDir(IEnumerable<PageInfoOfPlaylist> pages, string mediaDir)
        {
            foreach (PageInfoOfPlaylist page in pages)
            {
                PagePropertyInfo property = page.PageProperty;
                // Each stored path is replaced by FileListMd5.ResolvePath's result for mediaDir.
                // ConvertAll builds a new background-music list and assigns it back, rather than
                // changing the old list in place.
                property.BackgroundImagePath = FileListMd5.ResolvePath(property.BackgroundImagePath, true, mediaDir);
                property.BackMusicList = property.BackMusicList.ConvertAll(m => FileListMd5.ResolvePath(m, true, mediaDir));
                foreach (WindowInfoOfPlaylist window in page.WindowList)
                {
                    foreach (BasicMedia media in window.MediaList)
                    {
                        // Every media item has its background image path resolved. The type checks
                        // below are independent, so an item matching more than one type has each
                        // matching path rewritten.
                        media.BackImagePath = FileListMd5.ResolvePath(media.BackImagePath, true, mediaDir);
                        FileMedia fileMedia = media as FileMedia;
                        if (fileMedia != null)
                        {
                            fileMedia.Path = FileListMd5.ResolvePath(fileMedia.Path, true, mediaDir);
                        }
                        StaticFileMedia staticMedia = media as StaticFileMedia;
                        if (staticMedia != null)
                        {
                            staticMedia.MusicPath = FileListMd5.ResolvePath(staticMedia.MusicPath, true, mediaDir);
                        }
                        DataBaseMedia dbMedia = media as DataBaseMedia;
                        // Database media are repointed only when IsFileDataBase is set. Other
                        // database media keep their Path unchanged.
                        if (dbMedia != null && dbMedia.IsFileDataBase)
                        {
                            dbMedia.Path = FileListMd5.ResolvePath(dbMedia.Path, true, mediaDir);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
