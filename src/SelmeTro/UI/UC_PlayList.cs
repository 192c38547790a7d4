/*
 * Edits one display's sign play program: a page list on the left and, on the right, the media of
 * the selected page's first window. The program is held in _playProgram. Every edit sets
 * _bChanged, and SetPlayProgram, used by create and load, replaces the program and resets its
 * name, on-disk and changed flags. RefreshPageList rebuilds the list box and shows the selected
 * page in uC_SelectFiles_Media, whose MediaListChanged event marks the program changed and
 * refreshes that page's text. Toolbar clicks are ignored while the shared ToolStripClicker pauses
 * handling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nova.Resource.Language;
using Nova.Xml.Files;

namespace SelmeTro.UI
{
    /// <summary>
    /// 一个显示屏的标牌播放方案(.splym)编辑器：依次播放的页面，右边为选中页面的媒体
    /// </summary>
    public partial class UC_PlayList : UserControl, IPlayProgramEditor
    {
        #region 字段
        /// <summary>
        /// May be null, in which case ScreenSize falls back to 800x600.
        /// </summary>
        private readonly DisplayForm _displayForm;
        /// <summary>
        /// Replaced only by SetPlayProgram, with either a freshly built program or one that Load
        /// returned as non-null.
        /// </summary>
        private SignPlayProgramFile _playProgram = new SignPlayProgramFile();
        private string _playProgramName = "";
        private bool _bOnDisk;
        /// <summary>
        /// Set by AddPage, RemoveSelectedPage and media edits; cleared only by SetPlayProgram and a
        /// successful SavePlayProgram.
        /// </summary>
        private bool _bChanged;
        private bool _bSelectSignVisible = true;
        /// <summary>
        /// When true, StartPlay refuses to start.
        /// </summary>
        private bool _bPlayInWinCE;
        private bool _bUpdatePreviewWinSize;
        private MenuToolStripClicker _toolStripClicker;
        #endregion

        /// <summary>
        /// bFormLoadOver：主窗口是否已加载完毕；编辑器的建立与之无关
        /// </summary>
        public UC_PlayList(DisplayForm displayForm, bool bFormLoadOver)
        {
            // The controls must exist before the starter program fills the page list, and the
            // players are built before that program is set.
            InitializeComponent();
            this._displayForm = displayForm;
            this.InitPlayers();
            this.CreateSimplyNewPlayProgram();
        }

        #region 属性
        public PlayProgramEidtorType PlayEditorType
        {
            get { return PlayProgramEidtorType.PlayList; }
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
        /// 是否显示标牌(播放方案名称)一栏
        /// </summary>
        public bool SelectSignVisible
        {
            get { return this._bSelectSignVisible; }
            set
            {
                this._bSelectSignVisible = value;
                this.panel_Sign.Visible = value;
            }
        }

        /// <summary>
        /// 方案是否在WinCE播放卡上播放(本机只在显示窗口上播放，为true时不能开始播放)
        /// </summary>
        public bool IsPlayInWinCE
        {
            get { return this._bPlayInWinCE; }
            set { this._bPlayInWinCE = value; }
        }

        /// <summary>
        /// 是否由此编辑器调整预览窗口(显示窗口)的大小：只有可见的编辑器调整
        /// </summary>
        public bool IsUpdatePreviewWinSize
        {
            get { return this._bUpdatePreviewWinSize; }
            set { this._bUpdatePreviewWinSize = value; }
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
        public bool IsPlayProgramEmtpy()
        {
            return PlayProgramPages.IsEmpty(this._playProgram.PageList);
        }

        public bool IsPlayProgramHasMedia()
        {
            return PlayProgramPages.HasMedia(this._playProgram.PageList);
        }

        public void CreateSimplyNewPlayProgram()
        {
            SignPlayProgramFile program = new SignPlayProgramFile();
            // A new program starts with one page sized to the display's client area. It has no
            // file name and is not on disk, so the name label stays blank.
            program.PageList.Add(PlayProgramPages.NewPage(PlayProgramPages.NewPageName(program.PageList), this.ScreenSize));
            this.SetPlayProgram(program, "", false);
        }

        public bool LoadPlayProgram(string fileName)
        {
            return this.LoadPlayProgram(fileName, false, "");
        }

        public bool LoadPlayProgram(string fileName, bool bInMediaDir, string mediaDir)
        {
            // A null result means failure, and the current program is left unchanged.
            SignPlayProgramFile program = SignPlayProgramFile.Load(fileName);
            if (program == null)
            {
                return false;
            }
            // When bInMediaDir is set, the pages are passed to MoveFilesToDir with mediaDir before
            // the program is adopted.
            if (bInMediaDir)
            {
                PlayProgramPages.MoveFilesToDir(program.PageList, mediaDir);
            }
            this.SetPlayProgram(program, fileName, true);
            return true;
        }

        /// <summary>
        /// After a successful write, the program takes fileName as its name, is marked on disk and
        /// unchanged, and the label is updated. WritePlayProgram on its own leaves these flags
        /// alone.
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
            this.ShowSignName();
            return true;
        }

        public bool WritePlayProgram(string fileName, bool bMd5Code)
        {
            // A null or empty name returns false before the pages are touched.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            // The MD5 setting is written into the in-memory pages, so it stays even if Save fails.
            PlayProgramPages.SetMd5Code(this._playProgram.PageList, bMd5Code);
            return this._playProgram.Save(fileName);
        }

        public void UpdateLanguage(string lang, string langFilePath)
        {
            MultiLanguageUtils.UpdateLanguage(langFilePath, this);
        }

        /// <summary>
        /// 更新界面字体
        /// </summary>
        public void UpdateFont(Font font)
        {
            // A null font is ignored and the current font is kept.
            if (font != null)
            {
                this.Font = font;
            }
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 加入一页
        /// </summary>
        internal void AddPage()
        {
            List<PageInfoOfPlaylist> pageList = this._playProgram.PageList;
            // The new page is appended and selected; with 2 pages it becomes index 2.
            pageList.Add(PlayProgramPages.NewPage(PlayProgramPages.NewPageName(pageList), this.ScreenSize));
            this._bChanged = true;
            this.RefreshPageList(pageList.Count - 1);
        }

        /// <summary>
        /// 删除选中的页面
        /// </summary>
        internal void RemoveSelectedPage()
        {
            int index = this.listBox_Page.SelectedIndex;
            // -1 means nothing is selected.
            if (index < 0)
            {
                return;
            }
            this._playProgram.PageList.RemoveAt(index);
            this._bChanged = true;
            // Selects the page that moved into the removed slot, or the new last page. With 3
            // pages, removing index 2 selects 1. Removing the only page gives Min(0, -1) = -1,
            // which clears the media editor.
            this.RefreshPageList(Math.Min(index, this._playProgram.PageList.Count - 1));
        }

        /// <summary>
        /// 选中的页面的媒体
        /// </summary>
        internal UC_SelectFiles MediaEditor
        {
            get { return this.uC_SelectFiles_Media; }
        }

        /// <summary>
        /// 编辑中的方案
        /// </summary>
        internal SignPlayProgramFile PlayProgram
        {
            get { return this._playProgram; }
        }

        /// <summary>
        /// 选中页面
        /// </summary>
        internal void SelectPage(int pageIndex)
        {
            // Setting SelectedIndex raises SelectedIndexChanged, which shows that page's media;
            // ListBox throws for an index out of range.
            this.listBox_Page.SelectedIndex = pageIndex;
        }
        #endregion

        #region 内部函数
        private Size ScreenSize
        {
            // Used as the size of every new page.
            get { return this._displayForm != null ? this._displayForm.ClientSize : new Size(800, 600); }
        }

        private bool IsClickDealt
        {
            // Clicks are handled when there is no clicker or when it is not pausing handling.
            get { return this._toolStripClicker == null || !this._toolStripClicker.IsPauseDeal; }
        }

        private void SetPlayProgram(SignPlayProgramFile program, string fileName, bool bOnDisk)
        {
            this._playProgram = program;
            this._playProgramName = fileName;
            this._bOnDisk = bOnDisk;
            this._bChanged = false;
            this.ShowSignName();
            // Selects the first page; an empty program ends up with -1 through the check in
            // RefreshPageList.
            this.RefreshPageList(0);
        }

        private void ShowSignName()
        {
            // Only the file-name part is shown, and only for programs on disk.
            this.label_SignName.Text = this._bOnDisk ? System.IO.Path.GetFileName(this._playProgramName) : "";
        }

        private void RefreshPageList(int selectIndex)
        {
            // BeginUpdate and EndUpdate stop the list from redrawing after each added item.
            this.listBox_Page.BeginUpdate();
            this.listBox_Page.Items.Clear();
            foreach (PageInfoOfPlaylist page in this._playProgram.PageList)
            {
                this.listBox_Page.Items.Add(PlayProgramPages.GetPageText(page));
            }
            this.listBox_Page.EndUpdate();
            // An index past the end becomes -1. The explicit ShowSelectedPage call keeps the media
            // panel in step even when this assignment raises no SelectedIndexChanged.
            this.listBox_Page.SelectedIndex = selectIndex < this.listBox_Page.Items.Count ? selectIndex : -1;
            this.ShowSelectedPage();
        }

        private void ShowSelectedPage()
        {
            int index = this.listBox_Page.SelectedIndex;
            // With no selection, or a page without windows, the media editor gets null; only the
            // first window's media is ever edited.
            if (index < 0 || this._playProgram.PageList[index].WindowList.Count == 0)
            {
                this.uC_SelectFiles_Media.MediaList = null;
                return;
            }
            this.uC_SelectFiles_Media.MediaList = this._playProgram.PageList[index].WindowList[0].MediaList;
        }
        #endregion

        #region 事件处理
        private void listBox_Page_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowSelectedPage();
        }

        private void uC_SelectFiles_Media_MediaListChanged(object sender, EventArgs e)
        {
            // Any media edit marks the program changed, and the page text is rebuilt because
            // GetPageText derives it from the page.
            this._bChanged = true;
            int index = this.listBox_Page.SelectedIndex;
            if (index >= 0)
            {
                // Assigning the item replaces its text in place and keeps the selection.
                this.listBox_Page.Items[index] = PlayProgramPages.GetPageText(this._playProgram.PageList[index]);
            }
        }

        private void toolStripButton_AddPage_Click(object sender, EventArgs e)
        {
            // Every toolbar handler checks IsClickDealt first, so no edit happens while the shared
            // clicker pauses handling.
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
        #endregion
    }
}
