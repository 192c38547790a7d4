/*
 * Defines one play-log record, and how a day's log file is written and salvaged. PlaylogItemInfo
 * is serialized by XmlSerializer; its rectangle and duration go through text properties that
 * XmlSerializer can handle. PagePlaylistLogFile opens the file through XmlFile under the
 * PagePlaylistLog root and appends each item with the shared ItemSerializer. PlaylistLogFileRepair
 * scans a damaged file's raw text for PlaylogItemInfo elements and rebuilds a log from those that
 * still deserialize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace Nova.Xml.Files
{
    /// <summary>
    /// 播放日志项所在页面的种类
    /// </summary>
    [Serializable]
    public enum PageType
    {
        /// <summary>
        /// 全局页
        /// </summary>
        GlobalPage,
        /// <summary>
        /// 节目单自己的页
        /// </summary>
        SelfPage
    }

    /// <summary>
    /// 一次媒体播放的结果
    /// </summary>
    [Serializable]
    public enum PlayResultType
    {
        /// <summary>
        /// 被打断
        /// </summary>
        PlayInvalid,
        /// <summary>
        /// 播放错误，提前结束
        /// </summary>
        PlayCuteShort,
        /// <summary>
        /// 播放断片层出错
        /// </summary>
        PlaySliceError,
        /// <summary>
        /// 丢帧
        /// </summary>
        PlaySliceMiss,
        /// <summary>
        /// Script中断
        /// </summary>
        PlayScriptEsc,
        /// <summary>
        /// 媒体时间计数中
        /// </summary>
        PlayCountDown,
        /// <summary>
        /// 播放完
        /// </summary>
        PlayOK
    }

    /// <summary>
    /// 播放日志的一项：某页某窗口中一个媒体的一次播放
    /// </summary>
    [Serializable]
    public class PlaylogItemInfo
    {
        #region 属性
        public PageType CurPageType { get; set; }

        public int PageID { get; set; }

        public string PageName { get; set; }

        public int WindowID { get; set; }

        public string WindowName { get; set; }

        [XmlIgnore]
        public Rectangle WindowRect { get; set; }

        /// <summary>
        /// 区域在XML中的写法("X, Y, Width, Height")
        /// </summary>
        [XmlElement("WindowRect")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string WindowRectText
        {
            // The invariant converter writes "X, Y, Width, Height" with the same separators on
            // every culture, for example "10, 20, 640, 480".
            get { return TypeDescriptor.GetConverter(typeof(Rectangle)).ConvertToInvariantString(this.WindowRect); }
            set { this.WindowRect = (Rectangle)TypeDescriptor.GetConverter(typeof(Rectangle)).ConvertFromInvariantString(value); }
        }

        public string MediaName { get; set; }

        /// <summary>
        /// 媒体的设定时长
        /// </summary>
        [XmlIgnore]
        public TimeSpan MediaDuration { get; set; }

        [XmlElement("MediaDuration")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string MediaDurationText
        {
            // Written in xsd:duration form, so 90 seconds becomes "PT1M30S"; a malformed value
            // makes ToTimeSpan throw FormatException.
            get { return XmlConvert.ToString(this.MediaDuration); }
            set { this.MediaDuration = XmlConvert.ToTimeSpan(value); }
        }

        public DateTime StartTime { get; set; }

        public DateTime StopTime { get; set; }

        public PlayResultType PlayResType { get; set; }
        #endregion
    }

    /// <summary>
    /// 一个显示屏一天的播放日志(.plylog)：打开后追加日志项，CloseXmlFile时写回
    /// </summary>
    public class PagePlaylistLogFile : XmlFile
    {
        internal const string ROOT_NAME = "PagePlaylistLog";
        /// <summary>
        /// Shared by writing and by repair, so repair accepts an item only if it has the shape the
        /// log writes.
        /// </summary>
        internal static readonly XmlSerializer ItemSerializer = new XmlSerializer(typeof(PlaylogItemInfo));

        /// <summary>
        /// 打开或新建日志；文件损坏或不可读时bCreateSuc为false(可用PlaylistLogFileRepair修复)
        /// </summary>
        public PagePlaylistLogFile(string filePath, XmlFileFlag flag, ref bool bCreateSuc)
            : base(filePath, flag, ROOT_NAME, ref bCreateSuc)
        {
        }

        /// <summary>
        /// 追加一项
        /// </summary>
        public void AddPlaylogItem(PlaylogItemInfo item)
        {
            this.AppendObject(ItemSerializer, item);
        }
    }

    /// <summary>
    /// 修复损坏的播放日志
    /// </summary>
    public static class PlaylistLogFileRepair
    {
        /// <summary>
        /// Singleline lets . cross line breaks, and the lazy .*? ends each match at the first
        /// closing tag, so every item is its own match; \b keeps longer tag names out. An item cut
        /// off before its closing tag is not matched.
        /// </summary>
        private static readonly Regex _itemRegex = new Regex(@"<PlaylogItemInfo\b[^>]*>.*?</PlaylogItemInfo>",
            RegexOptions.Singleline | RegexOptions.Compiled);

        /// <summary>
        /// 把损坏日志中完好的日志项写入新的日志文件repairedFile；
        /// 损坏的文件读不出或新文件写不成时返回false
        /// </summary>
        public static bool RepairPlaylistLogFile(string damagedFile, string repairedFile)
        {
            string text;
            try
            {
                // Any read failure returns false before repairedFile is touched.
                text = File.ReadAllText(damagedFile);
            }
            catch (Exception)
            {
                return false;
            }

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            // Uses the log's own root name, so the output opens as an ordinary
            // PagePlaylistLogFile.
            XmlElement root = doc.CreateElement(PagePlaylistLogFile.ROOT_NAME);
            doc.AppendChild(root);
            foreach (Match match in _itemRegex.Matches(text))
            {
                try
                {
                    // Only items that parse as a whole are kept.
                    XmlDocument itemDoc = new XmlDocument();
                    // LoadXml checks that the item is well formed, and Deserialize checks that it
                    // fits PlaylogItemInfo, for example that MediaDuration parses; the object
                    // itself is discarded.
                    itemDoc.LoadXml(match.Value);
                    PagePlaylistLogFile.ItemSerializer.Deserialize(new XmlNodeReader(itemDoc.DocumentElement));
                    // ImportNode is needed because the node belongs to itemDoc.
                    root.AppendChild(doc.ImportNode(itemDoc.DocumentElement, true));
                }
                catch (Exception)
                {
                }
            }
            // With no good items, the file is still written with an empty root and true is
            // returned.
            try
            {
                XmlFile.SaveDocument(doc, repairedFile);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
