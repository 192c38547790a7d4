/*
 * Plays a PowerPoint file as a slide show on one of the display-screen forms passed in, and places
 * the show window over that form's bounds. Setting the screen list, or changing the language,
 * rebuilds the screen combo box. Play checks the file and the screen, ends any running show, then
 * starts PowerPoint through COM automation and keeps the application and the presentation in
 * fields. EndShow is the single teardown path: it runs on Stop, after a failed start, before each
 * new show and when the form is disposed. Stop is enabled only after a show has started
 * successfully.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using SelmeTro.Common;

namespace GallaRex
{
    /// <summary>
    /// 播放PPT: 选择一个 .ppt/.pptx 文件和一个显示屏, 在该显示屏上放映幻灯片, 可结束放映.
    /// 与主窗口并存的非模态窗口(位置由主窗口保存).
    /// </summary>
    public partial class Form_ConfigPlayPPT : DevComponents.DotNetBar.Office2007Form
    {
        #region 常量

        /// <summary>
        /// 幻灯片放映窗口的位置以磅为单位: 每像素0.75磅(与新建PPT页面相同)
        /// </summary>
        private const float PointsPerPixel = 0.75f;

        #endregion

        #region 字段

        private Hashtable _langTable;
        /// <summary>
        /// Never null after construction, because the property setter replaces null with an empty
        /// list.
        /// </summary>
        private List<Form> _dspScreenList;
        /// <summary>
        /// This field and _presentation are set only by Play and are reset to null by EndShow.
        /// </summary>
        private PowerPoint.Application _pptApp;
        private PowerPoint.Presentation _presentation;

        #endregion

        #region 构造函数

        public Form_ConfigPlayPPT(List<Form> dspScreenList)
        {
            InitializeComponent();
            // Goes through the property so that null is replaced and the combo box is filled.
            this.DspScreenList = dspScreenList;
            // The main window disposes this window at exit without closing it: the show ends with it.
            this.Disposed += delegate { this.EndShow(); };
        }

        #endregion

        #region 属性

        /// <summary>
        /// 可放映的显示屏
        /// </summary>
        public List<Form> DspScreenList
        {
            get { return this._dspScreenList; }
            set
            {
                // Because of this replacement, Play and FillScreenList can use Count and indexes
                // without testing for null.
                this._dspScreenList = value ?? new List<Form>();
                this.FillScreenList();
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// Reapplies the control texts and reloads the table, then rebuilds the screen names, which
        /// are formatted from the table's ScreenName text.
        /// </summary>
        public void UpdateLanguage(string langFileName)
        {
            MultiLanguageUtils.UpdateLanguage(langFileName, this);
            MultiLanguageUtils.ReadLanguageResource(langFileName, this.Name + "_Info", ref this._langTable);
            this.FillScreenList();
        }

        #endregion

        #region 事件处理

        private void Form_ConfigPlayPPT_Load(object sender, EventArgs e)
        {
            this.UpdateLanguage(CustomMessageBox.LangFileName);
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog_PPT.ShowDialog(this) == DialogResult.OK)
            {
                this.textBox_PPTFile.Text = this.openFileDialog_PPT.FileName;
            }
        }

        private void button_Play_Click(object sender, EventArgs e)
        {
            string fileName = this.textBox_PPTFile.Text.Trim();
            // An empty box gives an empty extension and is refused; "Deck.PPTX" gives ".pptx" and
            // passes.
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            if ((extension != ".ppt" && extension != ".pptx") || !File.Exists(fileName))
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("FileNotExist", "请选择存在的PPT文件(.ppt或.pptx)!"));
                return;
            }
            int screenIndex = this.comboBox_Screen.SelectedIndex;
            // Also refuses a screen form that has been disposed since the list was handed over.
            if (screenIndex < 0 || screenIndex >= this._dspScreenList.Count || this._dspScreenList[screenIndex].IsDisposed)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("SelectScreen", "请选择放映的显示屏!"));
                return;
            }

            // One show at a time: a running one ends first.
            this.EndShow();
            try
            {
                // Each show gets its own application object, and EndShow releases it again.
                this._pptApp = new PowerPoint.ApplicationClass();
                // Opens the file read-only, not as an untitled copy, and without a document
                // window; only the slide show is shown.
                this._presentation = this._pptApp.Presentations.Open(fileName, MsoTriState.msoTrue, MsoTriState.msoFalse, MsoTriState.msoFalse);
                // Runs the show with the file's own show settings; the returned window is then
                // moved onto the chosen screen.
                PowerPoint.SlideShowWindow showWindow = this._presentation.SlideShowSettings.Run();
                Rectangle bounds = this._dspScreenList[screenIndex].Bounds;
                // Pixels times 0.75 give points: a screen form at (1920, 0) sized 1920x1080 gives
                // Left 1440, Top 0, Width 1440, Height 810.
                showWindow.Left = bounds.Left * PointsPerPixel;
                showWindow.Top = bounds.Top * PointsPerPixel;
                showWindow.Width = bounds.Width * PointsPerPixel;
                showWindow.Height = bounds.Height * PointsPerPixel;
            }
            catch (Exception)
            {
                // Releases whatever was already opened, for example when PowerPoint started but
                // the file failed to open.
                this.EndShow();
                this.button_Stop.Enabled = false;
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("PlayPPTFailed", "无法放映PPT文件,请确定是否安装power point!"));
                return;
            }
            // Reached only when every step above succeeded.
            this.button_Stop.Enabled = true;
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            this.EndShow();
            this.button_Stop.Enabled = false;
        }

        #endregion

        #region 辅助函数

        private void FillScreenList()
        {
            // Keeps the current choice across rebuilds: with 2 items, index 2 becomes 1; a
            // previous -1 (nothing selected) becomes 0.
            int selected = this.comboBox_Screen.SelectedIndex;
            string screenText = this._langTable.GetLangText("ScreenName", "显示屏{0}");
            this.comboBox_Screen.Items.Clear();
            for (int i = 0; i < this._dspScreenList.Count; i++)
            {
                // Screen names are 1-based, so with "显示屏{0}" index 0 shows as "显示屏1".
                this.comboBox_Screen.Items.Add(string.Format(screenText, i + 1));
            }
            if (this.comboBox_Screen.Items.Count > 0)
            {
                this.comboBox_Screen.SelectedIndex = Math.Max(0, Math.Min(selected, this.comboBox_Screen.Items.Count - 1));
            }
        }

        /// <summary>
        /// 结束放映并关闭打开的PPT; PowerPoint 中没有其他演示文稿时退出 PowerPoint
        /// </summary>
        private void EndShow()
        {
            try
            {
                if (this._presentation != null)
                {
                    // The show is exited before the presentation is closed.
                    if (this._presentation.SlideShowWindow != null)
                    {
                        this._presentation.SlideShowWindow.View.Exit();
                    }
                    this._presentation.Close();
                }
                // The count is taken after Close, so presentations other than this one keep
                // PowerPoint running.
                if (this._pptApp != null && this._pptApp.Presentations.Count == 0)
                {
                    this._pptApp.Quit();
                }
            }
            catch (Exception)
            {
                // PowerPoint already closed by the user: nothing left to end.
            }
            // Both fields are cleared even when a COM call threw, so the next Play or EndShow
            // starts with nothing open.
            this._presentation = null;
            this._pptApp = null;
        }

        #endregion
    }
}
