/*
 * Shows a grid of preview windows, one for each monitored screen controller, and keeps two lists
 * in step by index: controller i always pairs with window i. Layout, toggling and removal all
 * address both lists with the same index. Controllers can be added one at a time or as a whole
 * list. Each one gets a window sized to its source form, a Graphics from that window's display
 * control, and the current refresh period. InitDisplayList then arranges the grid and gives every
 * controller its new drawing size and a new Graphics. Public methods re-run themselves on the UI
 * thread through Invoke before they touch either list. When the user closes the form, it stops and
 * disposes the controllers, saves the column count and refresh period, and hides itself instead of
 * closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Resource.Language;


namespace GallaRex
{
    public partial class Form_MonitorDisplay : Office2007Form
    {
        #region Delegate

        private delegate void CoperateDelegate();

        private delegate void RefreshDelegate(List<ScreenInfo> screenInfoList, bool[] playStateList);

        /// <summary>
        /// StartMonitor, StopMonitor and RemoveMonitorDisplay use this signature to re-enter
        /// themselves through Invoke.
        /// </summary>
        private delegate void screenIndexDelegate(int screenIndex);

        /// <summary>
        /// AddMonitorDisplay uses this signature to re-enter itself on the UI thread.
        /// </summary>
        private delegate void screenInfoDelegate(SelmeTro.MonitorDisplayControler monitorScreenPrint);

        /// <summary>
        /// AddAllMonitorDisplay uses this signature to re-enter itself on the UI thread.
        /// </summary>
        private delegate void screenInfoListDelegate(List<SelmeTro.MonitorDisplayControler> monitorDisplayList);

        #endregion

        #region 成员变量

        /// <summary>
        /// 监控屏幕项列表
        /// </summary>
        private List<ScreenInfo> _screenInfoList = new List<ScreenInfo>();

        /// <summary>
        /// 监控列表
        /// </summary>
        private List<SelmeTro.MonitorDisplayControler> _monitorScreenPrintList;

        /// <summary>
        /// 展示窗口列表，与监控项一一对应
        /// </summary>
        private List<UC_SingleDisplayWindow> _displayList = new List<UC_SingleDisplayWindow>();

        /// <summary>
        /// 横向最大纵行数（预览界面的横向展示数）
        /// </summary>
        private int _picCol = 3;

        /// <summary>
        /// 刷新周期
        /// </summary>
        private int _refreshPeriod = 500;

        /// <summary>
        /// 当前展示列数，范围 1 ~ 当前添加屏数
        /// </summary>
        private int _showCols = 3;

        /// <summary>
        /// 屏幕展示单元的缩放大小
        /// </summary>
        private Size _displaySize = new Size(0, 0);

        /// <summary>
        /// 单元缩放的最小尺寸
        /// </summary>
        private Size _ucMinSize = new Size(192, 192);

        /// <summary>
        /// 滑动条显示的最小尺寸
        /// </summary>
        private Size _minScrollSize = new Size(192, 192);

        private object _monitorObj = new object();

        #endregion

        #region 属性设置

        /// <summary>
        /// 横向最大纵行数（预览界面的横向展示数）
        /// </summary>
        public int PicCol
        {
            // Setting this only stores the value; the grid is not rebuilt until InitDisplayList
            // runs.
            set { _picCol = value; }
            get { return _picCol; }
        }

        /// <summary>
        /// 刷新周期
        /// </summary>
        public int RefreshPeriod
        {
            // Setting this does not reach existing controllers; only the refresh box's
            // ValueChanged handler pushes a period to them, while new controllers read it when
            // they are added.
            set { _refreshPeriod = value; }
            get { return _refreshPeriod; }
        }

        #endregion //属性设置

        #region 构造函数

        /// <summary>
        /// 构造函数，显示界面的必要初始化
        /// </summary>
        /// <param name="monitorInfo"></param>
        public Form_MonitorDisplay(DisplayMonitorInfo monitorInfo)
        {
            InitializeComponent();

            // The saved settings replace the defaults of 3 columns and 500 ms.
            _picCol = monitorInfo.MaxColCount;
            _refreshPeriod = monitorInfo.RefreshPeriod;

            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range, so
            // saved values must lie within 1 to 100 columns (the default Maximum) and 33 to 10000
            // ms. When the period differs from 500, ValueChanged copies it back; the controller
            // list is still null at that point, so no controller is touched.
            numericUpDown_PicCol.Value = _picCol;
            numericUpDown_RefreshPeriod.Value = _refreshPeriod;
        }

        #endregion //构造函数

        #region 事件处理

        /// <summary>
        /// UC_DisplayScreen是否监控状态发生变化的处理函数，对应启停监控功能
        /// <param name="sender">事件触发对象</param>
        /// <param name="e">事件参数</param>
        /// </summary>
        void picBox_IsMonitorChanged(object sender, EventArgs e)
        {
            if (_displayList == null)
            {
                return;
            }
            // The sender's position in _displayList is also its controller's index, because both
            // lists are appended to and removed from at the same positions.
            int index = _displayList.IndexOf(sender as UC_SingleDisplayWindow);
            // A window that is no longer in the list is ignored.
            if (index < 0)
            {
                return;
            }
            UC_SingleDisplayWindow picBox = _displayList[index];
            // The window's current IsMonitor value decides whether its controller starts or stops
            // drawing.
            if (picBox.IsMonitor)
            {
                _monitorScreenPrintList[index].BeginPrintScreen();
            }
            else
            {
                _monitorScreenPrintList[index].EndPrintScreen();
            }
            // Rechecks the "monitor all" box, so it unticks as soon as any one window is switched
            // off.
            IsAllMonitorChecked();
        }

        /// <summary>
        /// 横向列数改变，重新计算布局界面
        /// <param name="sender">事件触发对象</param>
        /// <param name="e">事件参数</param>
        /// </summary>
        private void numericUpDown_PicCol_ValueChanged(object sender, EventArgs e)
        {
            // Takes the box value as the new column cap and rebuilds the grid.
            _picCol = (int)numericUpDown_PicCol.Value;
            InitDisplayList();
        }

        /// <summary>
        /// 窗体加载时，启动所有监控屏
        /// <param name="sender">事件触发对象</param>
        /// <param name="e">事件参数</param>
        /// </summary>
        private void Form_MonitorDisplay_Load(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                EventHandler dlg = new EventHandler(Form_MonitorDisplay_Load);
                this.Invoke(dlg, new object[] { sender, e });
            }
            else
            {

                // 启动前将所有监控屏全部启动

                foreach (SelmeTro.MonitorDisplayControler monitorScreenPrint in _monitorScreenPrintList)
                {
                    // Every controller starts when the form loads, matching CreateDisplay, which
                    // opens every window with IsMonitor true. The controller list must be filled
                    // by AddMonitorDisplay or AddAllMonitorDisplay before Load fires.
                    monitorScreenPrint.BeginPrintScreen();
                }
            }
        }

        private void Form_MonitorDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user becomes a hide; any other close reason goes to
            // DisposeResource instead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                foreach (SelmeTro.MonitorDisplayControler monitorScreenPrint in _monitorScreenPrintList)
                {
                    if (monitorScreenPrint != null)
                    {
                        monitorScreenPrint.EndPrintScreen();
                        // The disposed controllers stay in the list.
                        monitorScreenPrint.Dispose();
                    }
                }

                // Creates the config entry on the first save, so the two settings have somewhere
                // to be stored.
                if (SysConfig.sysData.MonitorInfo == null)
                {
                    SysConfig.sysData.MonitorInfo = new DisplayMonitorInfo();
                }
                SysConfig.sysData.MonitorInfo.MaxColCount = _picCol;
                SysConfig.sysData.MonitorInfo.RefreshPeriod = _refreshPeriod;
                SysConfig.SaveInfo();

                FormMain.MonitorDisplayCount = 0;

                // Cancelling keeps the form and its child windows alive; the form is only hidden.
                e.Cancel = true;
                this.Hide();
            }
            else
            {
                DisposeResource();
            }

        }

        #endregion //事件处理

        #region 功能函数

        /// <summary>
        /// 向监控窗口加入一个屏幕监控
        /// <param name="monitorScreenPrint">监控项</param>
        /// </summary>
        public void AddMonitorDisplay(SelmeTro.MonitorDisplayControler monitorScreenPrint)
        {
            // Invoke blocks until the UI thread has run this same method with the same argument.
            if (this.InvokeRequired)
            {
                screenInfoDelegate dlg = new screenInfoDelegate(AddMonitorDisplay);
                this.Invoke(dlg, new object[] { monitorScreenPrint });
            }
            else
            {
                // The list is created here on demand, because otherwise only AddAllMonitorDisplay
                // assigns it.
                if (_monitorScreenPrintList == null)
                {
                    _monitorScreenPrintList = new List<SelmeTro.MonitorDisplayControler>();
                }

                // Both lists grow at the end, which keeps controller i paired with window i.
                _monitorScreenPrintList.Add(monitorScreenPrint);

                SelmeTro.UI.DisplayForm displayFrm = monitorScreenPrint.DisplayFrm; 
                //添加显示界面
                UC_SingleDisplayWindow picBox = CreateDisplay(displayFrm.Name, displayFrm.Width, displayFrm.Height, true);
                //分配绘制图形类
                monitorScreenPrint.MonitorGraphicBmp = picBox.DisplayControl.CreateGraphics();
                //修改屏幕刷新频率
                monitorScreenPrint.ScreenShotFrameRate = RefreshPeriod;

                // The window must be in _displayList before InitDisplayList runs. That call places
                // and sizes only the windows in the list, and it replaces the Graphics assigned
                // above with one from the resized control.
                _displayList.Add(picBox);

                InitDisplayList();

                IsAllMonitorChecked();
            }
        }

        /// <summary>
        /// 删除索引位置的屏幕监控记录
        /// <param name="screenIndex">索引位置</param>
        /// </summary>
        public void RemoveMonitorDisplay(int screenIndex)
        {
            if (this.InvokeRequired)
            {
                screenIndexDelegate dlg = new screenIndexDelegate(RemoveMonitorDisplay);
                this.Invoke(dlg, new object[] { screenIndex });
            }
            else
            {
                // An index at or past the end is ignored, but the grid is still laid out again.
                // The removed controller is only dropped from the list; it is neither stopped nor
                // disposed here.
                if (_monitorScreenPrintList.Count > screenIndex)
                {
                    // 线程指针，删除
                    _monitorScreenPrintList.RemoveAt(screenIndex);
                    // 窗口指针，删除，同时从布局界面移除控件
                    panel_MonitorPanel.Controls.Remove(_displayList[screenIndex]);
                    // The window is removed at the same index, so the remaining pairs keep
                    // matching.
                    _displayList.RemoveAt(screenIndex);
                }

                InitDisplayList();
            }
        }

        /// <summary>
        /// 加载多个监控屏幕
        /// <param name="monitorScreenPrintList">监控项列表</param>
        /// </summary>
        public void AddAllMonitorDisplay(List<SelmeTro.MonitorDisplayControler> monitorScreenPrintList)
        {
            if (this.InvokeRequired)
            {
                screenInfoListDelegate dlg = new screenInfoListDelegate(AddAllMonitorDisplay);
                this.Invoke(dlg, new object[] { monitorScreenPrintList });
            }
            else
            {

                // The caller's list object itself is kept, so RemoveMonitorDisplay later removes
                // from that same list. Because windows are appended to _displayList while this
                // list is replaced, _displayList is expected to be empty here.
                _monitorScreenPrintList =  monitorScreenPrintList;

                for (int i = 0; i < monitorScreenPrintList.Count; i++)
                {
                    SelmeTro.UI.DisplayForm displayFrm = monitorScreenPrintList[i].DisplayFrm;
                    //添加显示界面
                    UC_SingleDisplayWindow picBox = CreateDisplay(displayFrm.Name, displayFrm.Width, displayFrm.Height, true);
                    //分配绘制图形类
                    monitorScreenPrintList[i].MonitorGraphicBmp = picBox.DisplayControl.CreateGraphics();
                    //修改屏幕刷新频率
                    monitorScreenPrintList[i].ScreenShotFrameRate = RefreshPeriod;

                    _displayList.Add(picBox);
                }

                // The grid is laid out once, after all windows exist, instead of after each one.
                InitDisplayList();

                IsAllMonitorChecked();
            }

        }

        /// <summary>
        /// 开始监控索引位置屏幕的播放画面
        /// <param name="screenIndex"></param>
        /// </summary>
        public void StartMonitor(int screenIndex)
        {
            if (this.InvokeRequired)
            {
                screenIndexDelegate dlg = new screenIndexDelegate(StartMonitor);
                this.Invoke(dlg, new object[] { screenIndex });
            }
            else
            {
                // An out-of-range index does nothing. Only the controller starts; the window's
                // IsMonitor flag and the "monitor all" box are left unchanged.
                if (_monitorScreenPrintList.Count > screenIndex)
                {
                    // 对某屏开始监控，将画面呈现到绘制设备上
                    _monitorScreenPrintList[screenIndex].BeginPrintScreen();
                }
            }
        }

        /// <summary>
        /// 暂停监控索引位置屏幕的播放画面
        /// <param name="screenIndex"></param>
        /// </summary>
        public void StopMonitor(int screenIndex)
        {
            if (this.InvokeRequired)
            {
                screenIndexDelegate dlg = new screenIndexDelegate(StopMonitor);
                this.Invoke(dlg, new object[] { screenIndex });
            }
            else
            {
                // Like StartMonitor, this changes only the controller, not the window's flag.
                if (_monitorScreenPrintList.Count > screenIndex)
                {
                    // 暂停监控
                    _monitorScreenPrintList[screenIndex].EndPrintScreen();
                }
            }
        }
        /// <summary>
        /// 清理资源
        /// </summary>
        public void DisposeResource()
        {
            // Each window is disposed and its slot set to null, but the slot stays in the list, so
            // Count does not change; IsAllMonitorChecked skips null slots.
            if (_displayList != null)
            {
                for (int i = 0; i < _displayList.Count; i++)
                {
                    if (_displayList[i] != null)
                    {
                        _displayList[i].Dispose();
                        _displayList[i] = null;
                    }
                }
            }

            if (_monitorScreenPrintList != null)
            {
                for (int i = 0; i < _monitorScreenPrintList.Count; i++)
                {
                    if (_monitorScreenPrintList[i] != null)
                    {
                        // Controllers are disposed here without calling EndPrintScreen first,
                        // unlike the user-close path.
                        _monitorScreenPrintList[i].Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 更新界面语言
        /// </summary>
        /// <param name="langFileName"></param>
        public void UpdateLanguage(string langFileName)
        {

            MultiLanguageUtils.UpdateLanguage(langFileName, this);
        }
        #endregion //功能函数

        #region 布局控制

        /// <summary>
        /// 对界面所有图像展示单元进行布局设置
        /// </summary>
        private void InitDisplayList()
        {
            // With no windows, row would be 0 below and the height calculation would divide by
            // zero.
            if (_displayList.Count == 0)
            {
                return;
            }

            // 若布局界面上有滑动，先将滑动位置设置为最左上角，避免尺寸计算出现问题
            panel_MonitorPanel.AutoScrollPosition = new Point(0, 0);

            // Columns are the smaller of the window count and the cap. For example, 2 windows with
            // a cap of 3 give 2 columns, so the two windows share the full width.
            _showCols = _displayList.Count < _picCol ? _displayList.Count : _picCol;
            // Catches a cap of 0 or less set through PicCol, which would otherwise divide by zero.
            if (_showCols <= 0)
            {
                _showCols = 1;
            }
            // 计算图像展示单元显示大小
            _displaySize.Width = panel_MonitorPanel.Width / _showCols;
            // Cells are at least 192 pixels wide; below that, the grid grows past the panel and
            // scrolls.
            if (_displaySize.Width < _ucMinSize.Width)
            {
                _displaySize.Width = _ucMinSize.Width;
            }

            // Rows are the count divided by the columns, rounded up: 7 windows in 3 columns give 2
            // + 1 = 3 rows.
            int row = (_displayList.Count / _showCols);
            if ((_displayList.Count % _showCols) != 0)
            {
                row += 1;
            }
            // Example: a 335-pixel panel over 3 rows gives 111, which is then raised to the 192
            // minimum.
            _displaySize.Height = panel_MonitorPanel.Height / row;
            if (_displaySize.Height < _ucMinSize.Height)
            {
                _displaySize.Height = _ucMinSize.Height;
            }

            // 计算最小滑动尺寸，以实际行列数乘以单元最小尺寸来计算
            _minScrollSize = new Size((_showCols * _ucMinSize.Width), (row * _ucMinSize.Height));

            //  当底层显示尺寸小于最小滑动尺寸时，出现滑动条
            if (panel_MonitorPanel.Width < _minScrollSize.Width || panel_MonitorPanel.Height < _minScrollSize.Height)
            {
                // The scroll area is the whole grid at minimum cell size. For example, 3×3 cells
                // need 576×576, so the 335-pixel-high panel scrolls.
                panel_MonitorPanel.AutoScroll = true;
                panel_MonitorPanel.AutoScrollMinSize = _minScrollSize;
            }
            else
            {
                panel_MonitorPanel.AutoScroll = false;
            }

            // 布局界面绘制
            int colIndex = 0;
            int rowIndex = 0;

            for (int i = 0; i < _displayList.Count; i++)
            {
                Point position = new Point();
                // The position is taken before the indices advance, so window i sits at column i %
                // cols and row i / cols. For example, window 4 in 3 columns lands at column 1, row
                // 1.
                position.X = colIndex * _displaySize.Width;
                position.Y = rowIndex * _displaySize.Height;
                
                // 改变当前的行列号
                colIndex = (colIndex + 1) % _showCols;
                if (colIndex == 0)
                {
                    rowIndex += 1;
                }

                // 将当前图像单元添加到布局界面上
                if (!panel_MonitorPanel.Controls.Contains(_displayList[i]))
                {
                    // A window joins the panel the first time it is laid out, so the add methods
                    // only need to put it in _displayList.
                    panel_MonitorPanel.Controls.Add(_displayList[i]);
                }

                if (_displayList[i] != null)
                {
                    _displayList[i].Left = position.X;
                    _displayList[i].Top = position.Y;

                    _displayList[i].Width = _displaySize.Width;
                    _displayList[i].Height = _displaySize.Height;

                    // The controller gets the size of the inner display control, not of the whole
                    // window, because its Graphics comes from that control.
                    _monitorScreenPrintList[i].MonitorScreenSize = new Size(_displayList[i].DisplayControl.Width, _displayList[i].DisplayControl.Height);

                    // A new Graphics is created after every resize, so each controller draws with
                    // one made after the control took its new size.
                    _monitorScreenPrintList[i].MonitorGraphicBmp = _displayList[i].DisplayControl.CreateGraphics();
                }
            }
        }

        /// <summary>
        /// 构造展示窗口（与监控项一一对应，拿来分配绘制图形类的）
        /// <param name="displayScreenName">屏幕名称</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="isMonitor">是否监控</param>
        /// <returns>窗口对象</returns>
        /// </summary>
        private UC_SingleDisplayWindow CreateDisplay(string displayScreenName, int width, int height, bool isMonitor)
        {
            UC_SingleDisplayWindow picBox = new UC_SingleDisplayWindow();
            picBox.DisplayName = displayScreenName;
            // The first size is the source form's size; InitDisplayList replaces it with the grid
            // cell size.
            picBox.Width = width;
            picBox.Height = height;
            picBox.IsMonitor = isMonitor;
            // The handler finds the controller through the window's index in _displayList, so a
            // toggle does nothing until the window has been added there.
            picBox.IsMonitorChanged += new EventHandler(picBox_IsMonitorChanged);
            return picBox;
        }

        /// <summary>
        /// 检查全部是否被选中
        /// </summary>
        private void IsAllMonitorChecked()
        {
            // Starting at true means an empty list, or one holding only null slots, ticks the box.
            bool isAllMoniter = true;
            for (int i = 0; i < _displayList.Count; i++)
            {
                if (_displayList[i] != null)
                {
                    if (!_displayList[i].IsMonitor)
                    {
                        isAllMoniter = false;
                    }
                }
            }
            // Ticking raises CheckedChanged, whose handler starts every controller again and sets
            // every window's IsMonitor flag.
            checkBox_MonitorAll.Checked = isAllMoniter;
        }

        #endregion //布局控制

        /// <summary>
        /// An emptied column box is filled back in with the default of 3 instead of staying blank.
        /// </summary>
        private void numericUpDown_PicCol_TextChanged(object sender, EventArgs e)
        {
            if (numericUpDown_PicCol.Text.Trim().Length == 0)
            {
                numericUpDown_PicCol.Text = "3";
            }
        }

        /// <summary>
        /// This check uses _minScrollSize from the last layout; InitDisplayList then works it out
        /// again for the new panel size.
        /// </summary>
        private void Form_MonitorDisplay_SizeChanged(object sender, EventArgs e)
        {

            //  当底层显示尺寸小于最小滑动尺寸时，出现滑动条
            if (panel_MonitorPanel.Width < _minScrollSize.Width || panel_MonitorPanel.Height < _minScrollSize.Height)
            {
                panel_MonitorPanel.AutoScroll = true;
                panel_MonitorPanel.AutoScrollMinSize = _minScrollSize;
            }
            else
            {
                panel_MonitorPanel.AutoScroll = false;
            }

            InitDisplayList();
        }

        private void checkBox_MonitorAll_CheckedChanged(object sender, EventArgs e)
        {

            // 若监控全开启，则强制进行监控开启，与关闭分开处理
            if (checkBox_MonitorAll.Checked)
            {
                // Only ticking does anything. Unticking, including the automatic untick from
                // IsAllMonitorChecked, leaves every window as it is. Both lists must be filled and
                // the same length.
                for (int i = 0; i < _monitorScreenPrintList.Count; i++)
                {                
                    _monitorScreenPrintList[i].BeginPrintScreen();
                    // Each window's own box follows, as a tick of that box would.
                    _displayList[i].IsMonitor = true;
                }
            }

        }

        /// <summary>
        /// The designer wires Validated and KeyUp for this box, so a new column count takes effect
        /// when the box loses focus or when Enter is pressed.
        /// </summary>
        private void numericUpDown_PicCol_Validated(object sender, EventArgs e)
        {
            _picCol = (int)numericUpDown_PicCol.Value;
            InitDisplayList();
        }

        private void numericUpDown_PicCol_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys.Return is the Enter key, so the grid updates without leaving the box.
            if(e.KeyCode == Keys.Return)
            {
                _picCol = (int)numericUpDown_PicCol.Value;
                InitDisplayList();
            }
        }

        private void numericUpDown_RefreshPeriod_TextChanged(object sender, EventArgs e)
        {
            // An emptied period box is filled back in with the default of 500.
            if(numericUpDown_RefreshPeriod.Text.Trim().Length == 0)
            {
                numericUpDown_RefreshPeriod.Text = "500";
            }
        }

        private void numericUpDown_RefreshPeriod_ValueChanged(object sender, EventArgs e)
        {
            // The value already lies within the box's range of 33 to 10000.
            _refreshPeriod = (int)numericUpDown_RefreshPeriod.Value;
            

            // The list is still null when the constructor sets the saved period, before any
            // controller has been added.
            if (_monitorScreenPrintList != null)
            {
                // 每个绘制图像的线程控制周期一同修改
                for (int i = 0; i < _monitorScreenPrintList.Count; i++)
                {
                    // Running controllers take the new period at once; controllers added later
                    // read RefreshPeriod when they are added.
                    _monitorScreenPrintList[i].ScreenShotFrameRate = RefreshPeriod;     
                }
            }
        }
    }
}
