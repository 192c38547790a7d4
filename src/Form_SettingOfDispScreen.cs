/*
 * Dialog that edits a list of ScreenInfo objects through one UC_OneDispScreenInfo control per
 * screen. The caller sets Type and the frame-rate, screen and size options, then calls
 * SetScreenList, which builds or trims the controls and loads each screen's values into them.
 * Those options are read only while controls are being created. In PlayProgram mode each screen
 * gets its own tab and the count box can rebuild the list; other modes place the controls in a
 * single panel. OK writes the controls' values back into the same ScreenInfo objects, which
 * GetScreenList then hands to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Nova.Control;
using Nova.Resource.Language;
using DevComponents.DotNetBar;
using Nova.Windows.Forms;

namespace GallaRex
{
    public partial class Form_SettingOfDispScreen : DevComponents.DotNetBar.Office2007Form
    {

        #region 成员变量
        /// <summary>
        /// Write-only. The chained assignment enables or disables the count box and its update
        /// button together.
        /// </summary>
        public bool IsScreenCountCanChange
        {
            set
            {
                this.numericUpDown_ScreenCnt.Enabled =
                this.button_SetScreenCnt.Enabled = value;
            }
        }
        
        /// <summary>
        /// Stored only. It takes effect for controls created by later SetScreenList calls, which
        /// switch size editing off when it is false.
        /// </summary>
        public bool IsScreenSizeCanChange
        {
            set { _bScreenSizeCanChange = value; }
        }
        

        /// <summary>
        /// Pushed into every control created by SetScreenList, and read back from screen 0's control
        /// on OK.
        /// </summary>
        int _frameRate = 20;
        public int FrameRate
        {
            get { return _frameRate; }
            set { _frameRate = value; }
        }

        /// <summary>
        /// When true, only the first screen control gets an enabled frame rate; every later control
        /// gets false.
        /// </summary>
        bool _bFrameRate = false;
        public bool EnableFrameRate
        {
            get { return _bFrameRate; }
            set { _bFrameRate = value; }
        }

        /// <summary>
        /// Applied only to screen 0's control, and only when EnableScreen is false.
        /// </summary>
        Rectangle _screenRect = new Rectangle(1, 1, 200, 200);
        public Rectangle ScreenRect
        {
            get { return _screenRect; }
            set { _screenRect = value; }
        }

        /// <summary>
        /// Passed only to the first screen control; when false, that control also receives
        /// ScreenRect.
        /// </summary>
        bool _bEnableScreen = true;
        public bool EnableScreen
        {
            get { return _bEnableScreen; }
            set { _bEnableScreen = value; }
        }

        /// <summary>
        /// Chooses the tab or panel layout in SetScreenList and which controls Load shows, so it
        /// must be set before both.
        /// </summary>
        PlayProgramType _type = PlayProgramType.PlayList;
        public PlayProgramType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Index i matches _screenList[i] and, in PlayProgram mode, tab page i. The name-change
        /// handler and OK both rely on this.
        /// </summary>
        List<UC_OneDispScreenInfo> _screenInfoUCList = new List<UC_OneDispScreenInfo>();

        /// <summary>
        /// Holds the ScreenInfo objects last passed to SetScreenList by reference, so OK edits them
        /// in place.
        /// </summary>
        List<ScreenInfo> _screenList = new List<ScreenInfo>();

        /// <summary>
        /// Filled in Load. Before that it is null, and new screens get the built-in default name.
        /// </summary>
        Hashtable _langTable;

        bool _bScreenSizeCanChange = true;

        bool _bScreenRectChanged;
        #endregion

        #region 构造函数

        public Form_SettingOfDispScreen()
        {
            InitializeComponent();
        }

        #endregion

        #region 公有函数

        /// <summary>
        /// Grows the control list to screenList.Count, or in PlayProgram mode shrinks it, then
        /// copies every screen's values into the matching control. Example in PlayProgram mode with
        /// 2 tabs: a 4-item list gives nInitCnt 2, so two tabs and controls are added; a 1-item
        /// list removes one tab and its control from the end.
        /// </summary>
        public void SetScreenList(List<ScreenInfo> screenList)
        {
            int nDiffCnt = 0;
            int nInitCnt = 0;
            // In PlayProgram mode the existing tabs count as already built. In other modes
            // nInitCnt is 0, so every entry in screenList gets a new control in the panel.
            if (_type == PlayProgramType.PlayProgram)
            {
                nInitCnt = this.tabControl_DispScreen.TabCount;
            }
            else
            {
                nInitCnt = 0;
            }
            TabPage tabPage;
            if (screenList.Count > nInitCnt)
            {
                nDiffCnt = screenList.Count - nInitCnt;
                int nStartIndex = 0;
                string newTablePageText;
                for (int i = 0; i < nDiffCnt; i++)
                {
                    nStartIndex = nInitCnt;
                    newTablePageText = screenList[nStartIndex].Name;
                    // The new tab is appended, so nStartIndex becomes its index and is used below
                    // to host the control.
                    if (_type == PlayProgramType.PlayProgram)
                    {
                        tabPage = new TabPage(newTablePageText);
                        tabControl_DispScreen.TabPages.Add(tabPage);
                        nStartIndex=tabControl_DispScreen.TabCount-1;
                        tabControl_DispScreen.TabPages[nStartIndex].BackColor = Color.FromArgb(194, 217, 247);
                        tabControl_DispScreen.TabPages[nStartIndex].Text = newTablePageText;
                    }
                    UC_OneDispScreenInfo newScrenInfUC = new UC_OneDispScreenInfo();
                    newScrenInfUC.FrameRate = _frameRate;
                    // Only screen 0's control (the first in the list) takes the frame rate box,
                    // EnableScreen and the fallback rectangle.
                    newScrenInfUC.EnableFrameRate = _bFrameRate && _screenInfoUCList.Count == 0;
                    if (_screenInfoUCList.Count == 0)
                    {
                        newScrenInfUC.EnableScreen=_bEnableScreen;
                        if (!_bEnableScreen)
                        {
                            newScrenInfUC.ScreenRect = _screenRect;
                        }
                    }
                    // Only ever switches size editing off; when the flag is true, the control
                    // keeps its own setting.
                    if (!_bScreenSizeCanChange)
                    {
                        newScrenInfUC.IsScreenSizeCanChange = false;
                    }
                    newScrenInfUC.BackColor = Color.FromArgb(218, 234, 255);
                    if (_type == PlayProgramType.PlayProgram)
                    {
                        tabControl_DispScreen.TabPages[nStartIndex].Controls.Add(newScrenInfUC);
                    }
                    else
                    {
                        panel_DispScreen.Controls.Add(newScrenInfUC);
                    }
                    newScrenInfUC.Dock = DockStyle.Fill;
                    newScrenInfUC.Visible = true;
                    // Keeps the tab caption in step when the user renames a screen in this
                    // control.
                    newScrenInfUC.ScreenNameChanged += newScrenInfUC_ScreenNameChanged;
                    _screenInfoUCList.Add(newScrenInfUC);
                    // Reads the value back so that _frameRate matches what the control holds after
                    // the assignment.
                    _frameRate = newScrenInfUC.FrameRate;
                }
            }
            else if (_type == PlayProgramType.PlayProgram && screenList.Count < nInitCnt)
            {
                nDiffCnt = this.tabControl_DispScreen.TabCount - screenList.Count;
                for (int i = 0; i < nDiffCnt; i++)
                {
                    // Removing from the end of both the tabs and the list keeps tab index equal to
                    // list index. The removed page is disposed, and its screen control with it.
                    tabPage = tabControl_DispScreen.TabPages[tabControl_DispScreen.TabCount - 1];
                    tabControl_DispScreen.TabPages.RemoveAt(tabControl_DispScreen.TabCount - 1);
                    _screenInfoUCList.RemoveAt(this._screenInfoUCList.Count - 1);
                    tabPage.Dispose();
                }
            }
            //对于当前窗口的每个视图进行更新
            _screenList.Clear();
            // Values flow from the ScreenInfo objects into the controls here; button_OK_Click
            // moves them the other way.
            for (int i = 0; i < this._screenInfoUCList.Count; i++)
            {
                _screenInfoUCList[i].StartX = screenList[i].X;
                _screenInfoUCList[i].StartY = screenList[i].Y;
                _screenInfoUCList[i].ScreenWidth = screenList[i].Width;
                _screenInfoUCList[i].ScreenHeight = screenList[i].Height;
                _screenInfoUCList[i].IsScreenVisible = screenList[i].IsVisible;
                _screenInfoUCList[i].TopmostType = screenList[i].TopmostType;
                _screenInfoUCList[i].IsScreenLock = screenList[i].IsLocked;
                _screenInfoUCList[i].ScreenName = screenList[i].Name;
                // The caller's objects are stored, not copies, so the edits made on OK are visible
                // through the caller's references.
                _screenList.Add(screenList[i]);
            }

            //切换为当前语言  
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);            

            //指定纪录的使用到的位置显示个数的数字
            numericUpDown_ScreenCnt.Value = _screenList.Count;

        }

        void newScrenInfUC_ScreenNameChanged(object sender, EventArgs e)
        {
            // Ignores senders that are not in the list.
            if (this._screenInfoUCList.Contains((UC_OneDispScreenInfo)sender))
            {
                UC_OneDispScreenInfo screenInfoUC = (UC_OneDispScreenInfo)sender;
                int index = this._screenInfoUCList.IndexOf(screenInfoUC);
                if (_type == PlayProgramType.PlayProgram)
                {
                    // Relies on the list index equalling the tab index; in panel mode there is no
                    // tab to rename.
                    this.tabControl_DispScreen.TabPages[index].Text = screenInfoUC.ScreenName;
                }
            }
        }

        /// <summary>
        /// Clears the caller's list and fills it with the same ScreenInfo objects held here, so
        /// call it after OK to get the edited values.
        /// </summary>
        public void GetScreenList(ref List<ScreenInfo> screenList)
        {
            screenList.Clear();
            for (int i = 0; i < _screenList.Count; i++)
            {
                screenList.Add(_screenList[i]);
            }
        }

        #endregion

        #region 事件响应

        private void button_SetScreenCnt_Click(object sender, EventArgs e)
        {
            // Entries below the old count are kept as they are, and only new indexes get a fresh
            // ScreenInfo. Example: with 2 screens and a value of 4, screens 0 and 1 are kept and
            // two new screens are added with the name suffixes 3 and 4.
            int newCount = (int)numericUpDown_ScreenCnt.Value;
            List<ScreenInfo> newScreenList = new List<ScreenInfo>(newCount);
            //如果用户增加了显示位置个数，那么增加新的显示位置
            for (int i = 0; i < newCount; i++)
            {
                if (i < _screenList.Count)
                {
                    newScreenList.Add(_screenList[i]);
                }
                else
                {
                    ScreenInfo scrnInf = new ScreenInfo();
                    // The language table is looked up with the lower-case key "screen". Without
                    // the table or the key, the built-in prefix is used.
                    if (_langTable != null && _langTable.Contains("Screen".ToLower()))
                    {
                        scrnInf.Name = (string)_langTable["Screen".ToLower()] + (i + 1);
                    }
                    else
                    {
                        scrnInf.Name = "显示屏" + (i + 1); 
                    }
                    
                    newScreenList.Add(scrnInf);
                }
            }

            //设置界面
            SetScreenList(newScreenList);
            
            //切换为当前语言
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, "UC_OneDispScreenInfo", this.panel_DispScreen);
        }

        /// <summary>
        /// Copies each control's values into the shared ScreenInfo objects. The frame rate is screen
        /// 0's value, the screen whose capture follows the card's rate.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Assumes one control per stored screen, at the same index.
            for (int i = 0; i < _screenList.Count; i++)
            {
                _screenList[i].X = _screenInfoUCList[i].StartX;
                _screenList[i].Y = _screenInfoUCList[i].StartY;
                _screenList[i].Width = _screenInfoUCList[i].ScreenWidth;
                _screenList[i].Height = _screenInfoUCList[i].ScreenHeight;
                _screenList[i].TopmostType = _screenInfoUCList[i].TopmostType;
                _screenList[i].IsVisible = _screenInfoUCList[i].IsScreenVisible;
                _screenList[i].IsLocked = _screenInfoUCList[i].IsScreenLock;
                _screenList[i].Name = _screenInfoUCList[i].ScreenName;
            }
            // Only screen 0's control supplies the frame rate, matching SetScreenList, where only
            // the first control can edit it.
            _frameRate = _screenInfoUCList[0].FrameRate;
        }

        #endregion

        #region 实现函数

        private void Form_SettingOfDispScreen_Load(object sender, EventArgs e)
        {
            // PlayList and SignPlayProgram show one panel with no count controls, and PlayProgram
            // shows the count box and tabs. Any other type keeps the designer visibility, in which
            // both the tabs and the panel are hidden.
            if (_type == PlayProgramType.PlayList || _type == PlayProgramType.SignPlayProgram)
            {
                ButtonEnable(false);
            }
            else if (_type == PlayProgramType.PlayProgram)
            {
                ButtonEnable(true);
            }
            List<Control> ctrlsList = new List<Control>();
            ctrlsList.Add(panel_DispScreen);
            ctrlsList.Add(this.tabControl_DispScreen);
            // Localizes the form's own texts, then the screen controls inside the panel and inside
            // the tabs under the UC_OneDispScreenInfo name.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this.Name, this, ctrlsList);
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, "UC_OneDispScreenInfo", this.panel_DispScreen);
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, "UC_OneDispScreenInfo", this.tabControl_DispScreen);

            // Loaded last; button_SetScreenCnt_Click uses it to name new screens.
            MultiLanguageUtils.ReadLanguageResource(FormMain.LangFilePath, "Form_SettingOfDispScreen", ref _langTable);
        }

        /// <summary>
        /// 设置设置界面显示
        /// </summary>
        /// <param name="visible"></param>
        private void ButtonEnable(bool visible)
        {
            // The count label, box and update button follow the tabs, and the panel takes the
            // opposite state, so exactly one container is shown.
            this.label_DisplayScreenCnt.Visible = visible;
            this.numericUpDown_ScreenCnt.Visible = visible;
            this.button_SetScreenCnt.Visible = visible;
            this.tabControl_DispScreen.Visible = visible;
            this.panel_DispScreen.Visible = !visible;
        }
        #endregion
    }
}
