/*
 * Edits one screen's scheme as a list of timed playlists, each with an optional global page and a
 * page list, shown in the segment and page list boxes. Loading accepts either file format and
 * turns a single playlist into one whole-day segment; saving picks the format from the file
 * extension. Every edit changes the list in place, marks it changed, and rebuilds the view through
 * RefreshSegmentList, then ShowSelectedSegment, RefreshPageList and ShowSelectedPage. The media
 * editor is bound to the first window's live media list of the selected page. Static helpers turn
 * single playlists and schedule files into scheme files without touching any editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GallaRex;
using Nova.MediaItem;
using Nova.Resource.Language;
using Nova.Xml.Files;

namespace SelmeTro.UI
{
    /// <summary>
    /// 一个显示屏的媒体播放方案编辑器：常规节目单(全天一个节目单，.pgst)或专业播放方案(各时段的节目单，.plym)。
    /// 左边为时段(专业方案)与页面，右边为选中页面的媒体
    /// </summary>
    public partial class UC_PlayProgram : UserControl, IPlayProgramEditor
    {
        #region 字段
        /// <summary>
        /// 加入RSS媒体时的默认地址
        /// </summary>
        public static string DEFAULT_RSS_ADDR = "";

        /// <summary>
        /// 加入流媒体时的默认地址
        /// </summary>
        public static string DEFAULT_STREAMING_ADDR = "";

        /// <summary>
        /// Compared without regard to case in WritePlayProgram; any other extension is written as a
        /// scheme file.
        /// </summary>
        private const string PLAYLIST_EXTENSION = ".pgst";

        private readonly int _screenIndex;
        private readonly PlayProgramUIMode _uiMode;
        private readonly DisplayForm _displayForm;
        /// <summary>
        /// Replaced as a whole by SetPlayProgram; the edit methods change it in place.
        /// </summary>
        private List<TimedPlaylistData> _playProgramData = new List<TimedPlaylistData>();
        private string _playProgramName = "";
        private bool _bOnDisk;
        /// <summary>
        /// Set by every edit; cleared only by SetPlayProgram and a successful SavePlayProgram.
        /// </summary>
        private bool _bChanged;
        /// <summary>
        /// True while ShowSelectedSegment writes the time pickers, so their ValueChanged events do
        /// not write the same values back and mark the scheme changed.
        /// </summary>
        private bool _bShowingSegment;
        /// <summary>
        /// When null, every toolbar click is handled.
        /// </summary>
        private MenuToolStripClicker _toolStripClicker;
        #endregion

        #region 事件
        /// <summary>
        /// 点击了"显示屏设置"
        /// </summary>
        public event EventHandler screenSettingEvent;
        #endregion

        public UC_PlayProgram(int screenIndex, PlayProgramUIMode uiMode, DisplayForm displayForm)
        {
            InitializeComponent();
            this._screenIndex = screenIndex;
            this._uiMode = uiMode;
            this._displayForm = displayForm;

            // 常规节目单只有一个全天的时段，不显示时段
            bool bSegment = uiMode == PlayProgramUIMode.PlayProgram;
            this.panel_Segment.Visible = bSegment;
            this.toolStripButton_AddSegment.Visible = bSegment;
            this.toolStripButton_RemoveSegment.Visible = bSegment;
            this.toolStripSeparator_Segment.Visible = bSegment;

            // Players come first; CreateSimplyNewPlayProgram then sizes its first page from the
            // display form and fills the lists.
            this.InitPlayers();
            this.CreateSimplyNewPlayProgram();
        }

        #region 属性
        public PlayProgramEidtorType PlayEditorType
        {
            get { return PlayProgramEidtorType.PlayProgram; }
        }

        /// <summary>
        /// 编辑方式
        /// </summary>
        public PlayProgramUIMode UIMode
        {
            get { return this._uiMode; }
        }

        /// <summary>
        /// 与主窗口共用的工具栏点击开关
        /// </summary>
        public MenuToolStripClicker ToolStripClicker
        {
            get { return this._toolStripClicker; }
            set { this._toolStripClicker = value; }
        }

        /// <summary>
        /// 方案的各时段
        /// </summary>
        public List<TimedPlaylistData> PlayProgramData
        {
            get { return this._playProgramData; }
        }

        public bool IsPlayProgramChanged
        {
            get { return this._bChanged; }
        }

        public bool IsPlayProgramOnDisk
        {
            get { return this._bOnDisk; }
        }

        public string PlayProgramName
        {
            get { return this._playProgramName; }
        }
        #endregion

        #region 方案
        /// <summary>
        /// Both checks walk every segment's global page and pages through AllPages.
        /// </summary>
        public bool IsPlayProgramEmtpy()
        {
            return PlayProgramPages.IsEmpty(this.AllPages(this._playProgramData));
        }

        public bool IsPlayProgramHasMedia()
        {
            return PlayProgramPages.HasMedia(this.AllPages(this._playProgramData));
        }

        /// <summary>
        /// A new scheme has one whole-day segment with one blank page, has no file name, and counts
        /// as unchanged and not on disk.
        /// </summary>
        public void CreateSimplyNewPlayProgram()
        {
            List<TimedPlaylistData> data = new List<TimedPlaylistData>();
            data.Add(this.NewSegment(data));
            this.SetPlayProgram(data, "", false);
        }

        public bool LoadPlayProgram(string fileName)
        {
            return this.LoadPlayProgram(fileName, false, "");
        }

        /// <summary>
        /// The scheme format is tried first and the single-playlist format second. A null or empty
        /// result returns false and leaves the current scheme as it was.
        /// </summary>
        public bool LoadPlayProgram(string fileName, bool bInMediaDir, string mediaDir)
        {
            // 按内容读：专业方案(.plym)或常规节目单(.pgst)
            List<TimedPlaylistData> data = null;
            PlayProgramFile programFile = PlayProgramFile.Load(fileName);
            if (programFile != null)
            {
                data = programFile.TimedPlaylistList;
            }
            else
            {
                PlaylistData playlist = PlaylistData.Load(fileName);
                if (playlist != null)
                {
                    data = new List<TimedPlaylistData>();
                    data.Add(new TimedPlaylistData(playlist, new TimeSegmentInfoOfPlaylist(TimeSpan.Zero, TimeSpan.FromDays(1))));
                }
            }
            if (data == null || data.Count == 0)
            {
                return false;
            }
            // Files are moved into mediaDir before the data becomes current, so the editor only
            // ever sees the moved pages.
            if (bInMediaDir)
            {
                PlayProgramPages.MoveFilesToDir(this.AllPages(data), mediaDir);
            }
            // The loaded path becomes the scheme name even for a single playlist file.
            this.SetPlayProgram(data, fileName, true);
            return true;
        }

        /// <summary>
        /// Name and flags change only after a successful write; WritePlayProgram on its own writes
        /// a copy and leaves them as they are.
        /// </summary>
        public bool SavePlayProgram(string fileName, bool bMd5Code)
        {
            if (!this.WritePlayProgram(fileName, bMd5Code))
            {
                return false;
            }
            this._playProgramName = fileName;
            this._bOnDisk = true;
            this._bChanged = false;
            return true;
        }

        public bool WritePlayProgram(string fileName, bool bMd5Code)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            // The MD5 setting is written into the in-memory pages before either format is saved,
            // so it stays on them after the save.
            PlayProgramPages.SetMd5Code(this.AllPages(this._playProgramData), bMd5Code);
            bool bSaved;
            if (string.Equals(Path.GetExtension(fileName), PLAYLIST_EXTENSION, StringComparison.OrdinalIgnoreCase))
            {
                // 常规节目单文件只有第一个时段的节目单
                TimedPlaylistData segment = this._playProgramData[0];
                PlaylistData playlist = new PlaylistData();
                playlist.Name = segment.Name;
                playlist.GlobalPage = segment.GlobalPage;
                playlist.PageList = segment.PageList;
                bSaved = playlist.Save(fileName);
            }
            else
            {
                PlayProgramFile programFile = new PlayProgramFile();
                programFile.TimedPlaylistList = this._playProgramData;
                bSaved = programFile.Save(fileName);
            }
            return bSaved;
        }

        /// <summary>
        /// 时段一遍播放的时长(各页时长之和)；时段不存在时返回-1
        /// </summary>
        public int GetTimeSegmentTime(int segmentIndex, ref TimeSpan segmentTime)
        {
            if (segmentIndex < 0 || segmentIndex >= this._playProgramData.Count)
            {
                return -1;
            }
            segmentTime = TimeSpan.Zero;
            foreach (PageInfoOfPlaylist page in this._playProgramData[segmentIndex].PageList)
            {
                segmentTime += PlayProgramPages.GetPageDuration(page);
            }
            return 0;
        }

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
                // An unnamed playlist takes the file name without its extension, so a file
                // promo.pgst gives the name promo.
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
            // Relative playlist paths are resolved against the schedule's folder. Any item with no
            // path, or a playlist that cannot be read, fails the whole conversion before anything
            // is saved. A screen with no items saves a scheme with no segments.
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

        public void UpdateLanguage(string lang, string langFilePath)
        {
            MultiLanguageUtils.UpdateLanguage(langFilePath, this);
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 加入一个全天的时段(专业方案)
        /// </summary>
        internal void AddSegment()
        {
            // The new segment is added at the end and becomes the selection.
            this._playProgramData.Add(this.NewSegment(this._playProgramData));
            this.SetChanged();
            this.RefreshSegmentList(this._playProgramData.Count - 1);
        }

        /// <summary>
        /// 删除选中的时段；至少留一个
        /// </summary>
        internal void RemoveSelectedSegment()
        {
            int index = this.listBox_Segment.SelectedIndex;
            // At least one segment is always kept, which WritePlayProgram relies on when it reads
            // segment 0.
            if (index < 0 || this._playProgramData.Count <= 1)
            {
                return;
            }
            this._playProgramData.RemoveAt(index);
            this.SetChanged();
            // The selection moves to the item that took the removed one's place, or to the new
            // last item; removing index 2 of 3 selects index 1.
            this.RefreshSegmentList(Math.Min(index, this._playProgramData.Count - 1));
        }

        /// <summary>
        /// 在选中的时段中加入一页
        /// </summary>
        internal void AddPage()
        {
            TimedPlaylistData segment = this.SelectedSegment;
            if (segment == null)
            {
                return;
            }
            segment.PageList.Add(PlayProgramPages.NewPage(PlayProgramPages.NewPageName(segment.PageList), this.ScreenSize));
            this.SetChanged();
            this.RefreshPageList(segment.PageList.Count - 1);
        }

        /// <summary>
        /// 删除选中的页面
        /// </summary>
        internal void RemoveSelectedPage()
        {
            TimedPlaylistData segment = this.SelectedSegment;
            int index = this.listBox_Page.SelectedIndex;
            if (segment == null || index < 0)
            {
                return;
            }
            segment.PageList.RemoveAt(index);
            this.SetChanged();
            // Removing the only page gives Min(0, -1) = -1, so no page is selected and the media
            // editor is cleared.
            this.RefreshPageList(Math.Min(index, segment.PageList.Count - 1));
        }

        /// <summary>
        /// 选中的页面的媒体
        /// </summary>
        internal UC_SelectFiles MediaEditor
        {
            get { return this.uC_SelectFiles_Media; }
        }

        /// <summary>
        /// 选中时段、页面
        /// </summary>
        internal void SelectPage(int segmentIndex, int pageIndex)
        {
            // Setting the segment index, when it changes, runs ShowSelectedSegment, which selects
            // page 0; the page index set next then overrides that.
            this.listBox_Segment.SelectedIndex = segmentIndex;
            this.listBox_Page.SelectedIndex = pageIndex;
        }
        #endregion

        #region 内部函数
        private TimedPlaylistData SelectedSegment
        {
            get
            {
                // No selection (-1) maps to the first segment; null is returned only when the list
                // has no segment at that index.
                int index = Math.Max(this.listBox_Segment.SelectedIndex, 0);
                return index < this._playProgramData.Count ? this._playProgramData[index] : null;
            }
        }

        private Size ScreenSize
        {
            // Falls back to 800x600 when there is no display form.
            get { return this._displayForm != null ? this._displayForm.ClientSize : new Size(800, 600); }
        }

        /// <summary>
        /// Lazily yields each segment's global page, when it has one, before that segment's pages.
        /// </summary>
        private IEnumerable<PageInfoOfPlaylist> AllPages(List<TimedPlaylistData> data)
        {
            foreach (TimedPlaylistData segment in data)
            {
                if (segment.GlobalPage != null)
                {
                    yield return segment.GlobalPage;
                }
                foreach (PageInfoOfPlaylist page in segment.PageList)
                {
                    yield return page;
                }
            }
        }

        private TimedPlaylistData NewSegment(List<TimedPlaylistData> data)
        {
            TimedPlaylistData segment = new TimedPlaylistData();
            // The number is the count plus one, so adding to two segments gives suffix 3. After
            // removals this can repeat an existing name.
            segment.Name = FormMain.GetLangInfoText("TimeSegmentDefaultName", "时段") + (data.Count + 1);
            segment.TimeInf = new TimeSegmentInfoOfPlaylist(TimeSpan.Zero, TimeSpan.FromDays(1));
            segment.PageList.Add(PlayProgramPages.NewPage(PlayProgramPages.NewPageName(segment.PageList), this.ScreenSize));
            return segment;
        }

        /// <summary>
        /// The new data becomes current before the lists are rebuilt, and the view resets to the
        /// first segment.
        /// </summary>
        private void SetPlayProgram(List<TimedPlaylistData> data, string fileName, bool bOnDisk)
        {
            this._playProgramData = data;
            this._playProgramName = fileName;
            this._bOnDisk = bOnDisk;
            this._bChanged = false;
            this.RefreshSegmentList(0);
        }

        private void SetChanged()
        {
            this._bChanged = true;
        }

        /// <summary>
        /// Clicks are handled unless a shared clicker exists and is paused.
        /// </summary>
        private bool IsClickDealt
        {
            get { return this._toolStripClicker == null || !this._toolStripClicker.IsPauseDeal; }
        }

        private static string GetSegmentText(TimedPlaylistData segment)
        {
            TimeSegmentInfoOfPlaylist time = segment.TimeInf as TimeSegmentInfoOfPlaylist;
            if (time != null)
            {
                // A stop time of a full day or more is shown as 24:00, because hh would wrap it to
                // 00; a whole-day segment shows 00:00-24:00. Insert segments show full dates.
                return segment.Name + "  " + time.StartTime.ToString(@"hh\:mm") + "-" +
                    (time.StopTime >= TimeSpan.FromDays(1) ? "24:00" : time.StopTime.ToString(@"hh\:mm"));
            }
            InsertTimeInfoOfPlaylist insertTime = segment.TimeInf as InsertTimeInfoOfPlaylist;
            if (insertTime != null)
            {
                return segment.Name + "  " + insertTime.StartTime.ToString("yyyy-MM-dd HH:mm") + "-" + insertTime.StopTime.ToString("yyyy-MM-dd HH:mm");
            }
            return segment.Name;
        }

        private void RefreshSegmentList(int selectIndex)
        {
            this.listBox_Segment.BeginUpdate();
            this.listBox_Segment.Items.Clear();
            foreach (TimedPlaylistData segment in this._playProgramData)
            {
                this.listBox_Segment.Items.Add(GetSegmentText(segment));
            }
            this.listBox_Segment.EndUpdate();
            // ShowSelectedSegment is still called even though selecting fires the event, because
            // the event does not fire when the index stays the same, such as 0 to 0.
            this.listBox_Segment.SelectedIndex = selectIndex < this._playProgramData.Count ? selectIndex : -1;
            this.ShowSelectedSegment();
        }

        private void ShowSelectedSegment()
        {
            TimedPlaylistData segment = this.SelectedSegment;
            TimeSegmentInfoOfPlaylist time = segment == null ? null : segment.TimeInf as TimeSegmentInfoOfPlaylist;
            // 只有常规时段可改时间；终止时刻0:00表示到当天结束
            this.panel_SegmentTime.Enabled = time != null;
            if (time != null)
            {
                this._bShowingSegment = true;
                // The modulo folds a stop time of a full day to 0:00 on the picker, and
                // SetSegmentTime maps 0:00 back to a full day.
                this.dateTimePicker_Start.Value = DateTime.Today + TimeSpan.FromTicks(time.StartTime.Ticks % TimeSpan.TicksPerDay);
                this.dateTimePicker_Stop.Value = DateTime.Today + TimeSpan.FromTicks(time.StopTime.Ticks % TimeSpan.TicksPerDay);
                this._bShowingSegment = false;
            }
            // Switching segments always resets to that segment's first page.
            this.RefreshPageList(0);
        }

        private void RefreshPageList(int selectIndex)
        {
            TimedPlaylistData segment = this.SelectedSegment;
            this.listBox_Page.BeginUpdate();
            this.listBox_Page.Items.Clear();
            if (segment != null)
            {
                foreach (PageInfoOfPlaylist page in segment.PageList)
                {
                    this.listBox_Page.Items.Add(PlayProgramPages.GetPageText(page));
                }
            }
            this.listBox_Page.EndUpdate();
            // The same explicit ShowSelectedPage call covers an unchanged index, where the event
            // does not fire.
            this.listBox_Page.SelectedIndex = selectIndex < this.listBox_Page.Items.Count ? selectIndex : -1;
            this.ShowSelectedPage();
        }

        private void ShowSelectedPage()
        {
            TimedPlaylistData segment = this.SelectedSegment;
            int index = this.listBox_Page.SelectedIndex;
            // A page with no windows clears the media editor, because media is only read from
            // window 0.
            if (segment == null || index < 0 || segment.PageList[index].WindowList.Count == 0)
            {
                this.uC_SelectFiles_Media.MediaList = null;
                return;
            }
            // The editor changes this list directly; uC_SelectFiles_Media_MediaListChanged then
            // marks the scheme changed and refreshes the page text.
            this.uC_SelectFiles_Media.MediaList = segment.PageList[index].WindowList[0].MediaList;
        }

        private void SetSegmentTime()
        {
            TimedPlaylistData segment = this.SelectedSegment;
            TimeSegmentInfoOfPlaylist time = segment == null ? null : segment.TimeInf as TimeSegmentInfoOfPlaylist;
            if (this._bShowingSegment || time == null)
            {
                return;
            }
            time.StartTime = this.dateTimePicker_Start.Value.TimeOfDay;
            TimeSpan stop = this.dateTimePicker_Stop.Value.TimeOfDay;
            // A 0:00 stop means the end of the day and is stored as one full day.
            time.StopTime = stop == TimeSpan.Zero ? TimeSpan.FromDays(1) : stop;
            this.SetChanged();
            // Only the selected item's text is replaced, so the list is not rebuilt and the page
            // selection stays.
            this.listBox_Segment.Items[this.listBox_Segment.SelectedIndex] = GetSegmentText(segment);
        }
        #endregion

        #region 事件处理
        private void listBox_Segment_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowSelectedSegment();
        }

        private void listBox_Page_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowSelectedPage();
        }

        private void dateTimePicker_Time_ValueChanged(object sender, EventArgs e)
        {
            this.SetSegmentTime();
        }

        private void uC_SelectFiles_Media_MediaListChanged(object sender, EventArgs e)
        {
            this.SetChanged();
            int index = this.listBox_Page.SelectedIndex;
            if (index >= 0)
            {
                // The page's text is rebuilt in place to match its edited media.
                this.listBox_Page.Items[index] = PlayProgramPages.GetPageText(this.SelectedSegment.PageList[index]);
            }
        }

        private void uC_SelectFiles_Media_MediaDoubleClick(object sender, EventArgs e)
        {
            // A double-click previews only the clicked media, not the whole page.
            this.StartPreview(this.uC_SelectFiles_Media.SelectedMedia);
        }

        private void toolStripButton_AddSegment_Click(object sender, EventArgs e)
        {
            if (this.IsClickDealt)
            {
                this.AddSegment();
            }
        }

        private void toolStripButton_RemoveSegment_Click(object sender, EventArgs e)
        {
            if (this.IsClickDealt)
            {
                this.RemoveSelectedSegment();
            }
        }

        private void toolStripButton_AddPage_Click(object sender, EventArgs e)
        {
            if (this.IsClickDealt)
            {
                this.AddPage();
            }
        }

        private void toolStripButton_RemovePage_Click(object sender, EventArgs e)
        {
            if (this.IsClickDealt)
            {
                this.RemoveSelectedPage();
            }
        }

        private void toolStripButton_AddMedia_Click(object sender, EventArgs e)
        {
            if (this.IsClickDealt)
            {
                this.uC_SelectFiles_Media.SelectFiles();
            }
        }

        private void toolStripButton_RemoveMedia_Click(object sender, EventArgs e)
        {
            if (this.IsClickDealt)
            {
                this.uC_SelectFiles_Media.RemoveSelectedMedia();
            }
        }

        private void toolStripButton_ScreenSetting_Click(object sender, EventArgs e)
        {
            // The handler is copied into a local before the null check, and it is raised only when
            // the click is handled.
            EventHandler handler = this.screenSettingEvent;
            if (this.IsClickDealt && handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
