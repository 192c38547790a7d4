/*
 * A dialog for startup settings: run at boot, auto-play with a playlist chosen per screen, restart
 * every N days at one or more times, exit at a set time, and play on U-disk insertion. Each
 * setting is read and written through a public property that wraps its control. Property setters
 * and the checkbox Click handlers keep the dependent controls enabled in step with their checkbox.
 * The OK button closes the dialog only after button_OK_Click finds every checked screen's playlist
 * choice complete; otherwise a message is shown and the dialog stays open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelmeTro.Common;
using Nova.Windows.Forms;
using Nova.Resource.Language;
using SelmeTro.Common;
using DevComponents.DotNetBar;
using Nova.Control.TimePointList;

namespace GallaRex
{
    /// <summary>
    /// Form_SettingOfRun 启动参数设置窗口
    /// </summary>
    public class Form_SettingOfRun : DevComponents.DotNetBar.Office2007Form
    {
        #region 控件与字段
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBox_AutoRun;
        private System.Windows.Forms.CheckBox checkBox_AutoPlay;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.CheckBox checkBox_RestartSomeTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker_RetartTime;
        private System.Windows.Forms.Panel panel_Screen;
        private System.Windows.Forms.Label label_Every;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_DayUnit;
        private System.Windows.Forms.Label label_Day;
        private System.Windows.Forms.Label label_Restart;
        private System.Windows.Forms.Label label_RestartTime;
        private System.Windows.Forms.CheckBox checkBox_UDiskPlay;
        private System.Windows.Forms.Label label_ExitTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker_ExitTime;
        private System.Windows.Forms.CheckBox checkBox_ExitTime;
        private Nova.Control.TimePointList.UC_DateTimePaickerList uC_DateTimePaickerList;

        /// <summary>
        /// Built in the constructor and docked to fill panel_Screen. GetScreenPlaylist and
        /// SetScreenPlaylist pass their screen index straight to it.
        /// </summary>
        private UC_ChoosePlaylist _screenPlaylistUI;
        /// <summary>
        /// Filled by Updatelanguage during Load; button_OK_Click looks up its message text here,
        /// with a Chinese fallback string.
        /// </summary>
        private Hashtable _hsLanTable;
        /// <summary>
        /// Holds the list last given to the RestartTimeList setter; the getter reads the time-point
        /// control instead of this field.
        /// </summary>
        private List<TimeSpan> _restartTimeList = new List<TimeSpan>();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The single restart picker starts hidden, and the time-point list sits almost on top of
        /// it (142,89 against 143,89); numericUpDown_DayUnit_ValueChanged decides which one shows.
        /// button_OK has no DialogResult, so only its Click handler can close the form with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox_AutoRun = new System.Windows.Forms.CheckBox();
            this.checkBox_AutoPlay = new System.Windows.Forms.CheckBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.checkBox_RestartSomeTime = new System.Windows.Forms.CheckBox();
            this.dateTimePicker_RetartTime = new System.Windows.Forms.DateTimePicker();
            this.panel_Screen = new System.Windows.Forms.Panel();
            this.label_Every = new System.Windows.Forms.Label();
            this.numericUpDown_DayUnit = new Nova.Control.NumericUpDownWithoutNull();
            this.label_Day = new System.Windows.Forms.Label();
            this.label_Restart = new System.Windows.Forms.Label();
            this.label_RestartTime = new System.Windows.Forms.Label();
            this.checkBox_UDiskPlay = new System.Windows.Forms.CheckBox();
            this.label_ExitTime = new System.Windows.Forms.Label();
            this.dateTimePicker_ExitTime = new System.Windows.Forms.DateTimePicker();
            this.checkBox_ExitTime = new System.Windows.Forms.CheckBox();
            this.uC_DateTimePaickerList = new Nova.Control.TimePointList.UC_DateTimePaickerList();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DayUnit)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_AutoRun
            // 
            this.checkBox_AutoRun.AutoEllipsis = true;
            this.checkBox_AutoRun.Location = new System.Drawing.Point(7, 3);
            this.checkBox_AutoRun.Name = "checkBox_AutoRun";
            this.checkBox_AutoRun.Size = new System.Drawing.Size(378, 27);
            this.checkBox_AutoRun.TabIndex = 0;
            this.checkBox_AutoRun.Text = "开机自启动";
            this.checkBox_AutoRun.UseVisualStyleBackColor = true;
            // 
            // checkBox_AutoPlay
            // 
            this.checkBox_AutoPlay.AutoEllipsis = true;
            this.checkBox_AutoPlay.Location = new System.Drawing.Point(7, 231);
            this.checkBox_AutoPlay.Name = "checkBox_AutoPlay";
            this.checkBox_AutoPlay.Size = new System.Drawing.Size(378, 27);
            this.checkBox_AutoPlay.TabIndex = 1;
            this.checkBox_AutoPlay.Text = "启动自动播放";
            this.checkBox_AutoPlay.UseVisualStyleBackColor = true;
            this.checkBox_AutoPlay.Click += new System.EventHandler(this.checkBox_AutoPlay_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(220, 420);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.Location = new System.Drawing.Point(72, 420);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // checkBox_RestartSomeTime
            // 
            this.checkBox_RestartSomeTime.AutoEllipsis = true;
            this.checkBox_RestartSomeTime.Location = new System.Drawing.Point(7, 32);
            this.checkBox_RestartSomeTime.Name = "checkBox_RestartSomeTime";
            this.checkBox_RestartSomeTime.Size = new System.Drawing.Size(378, 27);
            this.checkBox_RestartSomeTime.TabIndex = 10;
            this.checkBox_RestartSomeTime.Text = "定时重启软件";
            this.checkBox_RestartSomeTime.UseVisualStyleBackColor = true;
            this.checkBox_RestartSomeTime.Click += new System.EventHandler(this.checkBox_RestartSomeTime_Click);
            // 
            // dateTimePicker_RetartTime
            // 
            this.dateTimePicker_RetartTime.CustomFormat = "HH:mm:ss";
            this.dateTimePicker_RetartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_RetartTime.Location = new System.Drawing.Point(143, 89);
            this.dateTimePicker_RetartTime.Name = "dateTimePicker_RetartTime";
            this.dateTimePicker_RetartTime.ShowUpDown = true;
            this.dateTimePicker_RetartTime.Size = new System.Drawing.Size(82, 21);
            this.dateTimePicker_RetartTime.TabIndex = 11;
            this.dateTimePicker_RetartTime.Visible = false;
            // 
            // panel_Screen
            // 
            this.panel_Screen.Location = new System.Drawing.Point(7, 264);
            this.panel_Screen.Name = "panel_Screen";
            this.panel_Screen.Size = new System.Drawing.Size(356, 117);
            this.panel_Screen.TabIndex = 12;
            // 
            // label_Every
            // 
            this.label_Every.AutoEllipsis = true;
            this.label_Every.Location = new System.Drawing.Point(31, 60);
            this.label_Every.Name = "label_Every";
            this.label_Every.Size = new System.Drawing.Size(46, 22);
            this.label_Every.TabIndex = 13;
            this.label_Every.Text = "每";
            this.label_Every.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_DayUnit
            // 
            this.numericUpDown_DayUnit.Enabled = false;
            this.numericUpDown_DayUnit.Location = new System.Drawing.Point(72, 61);
            this.numericUpDown_DayUnit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DayUnit.Name = "numericUpDown_DayUnit";
            this.numericUpDown_DayUnit.Size = new System.Drawing.Size(50, 21);
            this.numericUpDown_DayUnit.TabIndex = 14;
            this.numericUpDown_DayUnit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DayUnit.ValueChanged += new System.EventHandler(this.numericUpDown_DayUnit_ValueChanged);
            // 
            // label_Day
            // 
            this.label_Day.AutoEllipsis = true;
            this.label_Day.Location = new System.Drawing.Point(125, 60);
            this.label_Day.Name = "label_Day";
            this.label_Day.Size = new System.Drawing.Size(42, 22);
            this.label_Day.TabIndex = 15;
            this.label_Day.Text = "天,";
            this.label_Day.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Restart
            // 
            this.label_Restart.AutoEllipsis = true;
            this.label_Restart.Location = new System.Drawing.Point(173, 59);
            this.label_Restart.Name = "label_Restart";
            this.label_Restart.Size = new System.Drawing.Size(200, 25);
            this.label_Restart.TabIndex = 16;
            this.label_Restart.Text = "重启一次软件.";
            this.label_Restart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_RestartTime
            // 
            this.label_RestartTime.AutoEllipsis = true;
            this.label_RestartTime.Location = new System.Drawing.Point(32, 85);
            this.label_RestartTime.Name = "label_RestartTime";
            this.label_RestartTime.Size = new System.Drawing.Size(101, 30);
            this.label_RestartTime.TabIndex = 17;
            this.label_RestartTime.Text = "重启时间:";
            this.label_RestartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_UDiskPlay
            // 
            this.checkBox_UDiskPlay.AutoEllipsis = true;
            this.checkBox_UDiskPlay.Location = new System.Drawing.Point(7, 387);
            this.checkBox_UDiskPlay.Name = "checkBox_UDiskPlay";
            this.checkBox_UDiskPlay.Size = new System.Drawing.Size(378, 27);
            this.checkBox_UDiskPlay.TabIndex = 18;
            this.checkBox_UDiskPlay.Text = "U盘即插播放";
            this.checkBox_UDiskPlay.UseVisualStyleBackColor = true;
            // 
            // label_ExitTime
            // 
            this.label_ExitTime.AutoEllipsis = true;
            this.label_ExitTime.Location = new System.Drawing.Point(32, 205);
            this.label_ExitTime.Name = "label_ExitTime";
            this.label_ExitTime.Size = new System.Drawing.Size(101, 30);
            this.label_ExitTime.TabIndex = 24;
            this.label_ExitTime.Text = "退出时间:";
            this.label_ExitTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimePicker_ExitTime
            // 
            this.dateTimePicker_ExitTime.CustomFormat = "HH:mm:ss";
            this.dateTimePicker_ExitTime.Enabled = false;
            this.dateTimePicker_ExitTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_ExitTime.Location = new System.Drawing.Point(139, 208);
            this.dateTimePicker_ExitTime.Name = "dateTimePicker_ExitTime";
            this.dateTimePicker_ExitTime.ShowUpDown = true;
            this.dateTimePicker_ExitTime.Size = new System.Drawing.Size(82, 21);
            this.dateTimePicker_ExitTime.TabIndex = 23;
            // 
            // checkBox_ExitTime
            // 
            this.checkBox_ExitTime.AutoEllipsis = true;
            this.checkBox_ExitTime.Location = new System.Drawing.Point(6, 181);
            this.checkBox_ExitTime.Name = "checkBox_ExitTime";
            this.checkBox_ExitTime.Size = new System.Drawing.Size(378, 27);
            this.checkBox_ExitTime.TabIndex = 22;
            this.checkBox_ExitTime.Text = "软件定时退出";
            this.checkBox_ExitTime.UseVisualStyleBackColor = true;
            this.checkBox_ExitTime.Click += new System.EventHandler(this.checkBox_ExitTime_Click);
            // 
            // uC_DateTimePaickerList
            // 
            this.uC_DateTimePaickerList.AutoScroll = true;
            this.uC_DateTimePaickerList.CurCustomTimeType = Nova.Control.TimePointList.CustomTimeType.Time;
            this.uC_DateTimePaickerList.CustomFormat = "";
            this.uC_DateTimePaickerList.Location = new System.Drawing.Point(142, 89);
            this.uC_DateTimePaickerList.Name = "uC_DateTimePaickerList";
            this.uC_DateTimePaickerList.ShowUpDown = true;
            this.uC_DateTimePaickerList.Size = new System.Drawing.Size(136, 87);
            this.uC_DateTimePaickerList.TabIndex = 25;
            this.uC_DateTimePaickerList.TimeFormat = System.Windows.Forms.DateTimePickerFormat.Time;
            // 
            // Form_SettingOfRun
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(218, 234, 255);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(379, 460);
            this.Controls.Add(this.dateTimePicker_ExitTime);
            this.Controls.Add(this.checkBox_ExitTime);
            this.Controls.Add(this.checkBox_UDiskPlay);
            this.Controls.Add(this.label_Restart);
            this.Controls.Add(this.label_Day);
            this.Controls.Add(this.numericUpDown_DayUnit);
            this.Controls.Add(this.label_Every);
            this.Controls.Add(this.panel_Screen);
            this.Controls.Add(this.dateTimePicker_RetartTime);
            this.Controls.Add(this.checkBox_RestartSomeTime);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_AutoPlay);
            this.Controls.Add(this.checkBox_AutoRun);
            this.Controls.Add(this.label_RestartTime);
            this.Controls.Add(this.label_ExitTime);
            this.Controls.Add(this.uC_DateTimePaickerList);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SettingOfRun";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "启动设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_RunSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DayUnit)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region 初始化
        public Form_SettingOfRun(List<ScreenInfo> screenInfList, PlayProgramType programMode)
        {
            // Must run first, because panel_Screen has to exist before the playlist control is
            // parented to it.
            InitializeComponent();

            //初始化每个屏幕的播放方案选择控件
            _screenPlaylistUI = new UC_ChoosePlaylist(screenInfList, programMode);
            _screenPlaylistUI.Dock = DockStyle.Fill;
            _screenPlaylistUI.Visible = true;
            _screenPlaylistUI.Parent = panel_Screen;         
        }

        /// <summary>
        /// 自动更新窗口显示语言
        /// </summary>
        public void Updatelanguage()
        {
            // Loads the "Form_SettingOfRun_Info" section into _hsLanTable through ref, replacing
            // the field's reference.
            MultiLanguageUtils.ReadLanguageResource(FormMain.LangFilePath, "Form_SettingOfRun_Info", ref _hsLanTable);
        }

        public AutoPlaylistForScreenInfo GetScreenPlaylist(int screenIndex)
        {
            return _screenPlaylistUI.GetPlaylist(screenIndex);
        }

        public void SetScreenPlaylist(int screenIndex, AutoPlaylistForScreenInfo screenAutoStartInfo)
        {
            _screenPlaylistUI.SetPlaylist(screenIndex, screenAutoStartInfo);
        }

        private void Form_RunSetting_Load(object sender, EventArgs e)
        {
            //更新界面语言
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);

            // Runs after the control texts are translated, so the table is ready before the user
            // can press OK.
            Updatelanguage();
        }

        #endregion

        #region 成员

        public bool IsAutoRun
        {
            get
            {
                return checkBox_AutoRun.Checked;
            }
            set
            {
                checkBox_AutoRun.Checked = value;
            }
        }

        public bool IsAutoPlay
        {
            get
            {
                return checkBox_AutoPlay.Checked;
            }
            set
            {
                checkBox_AutoPlay.Checked = value;
                // Setting Checked in code does not raise Click, so the handler is called directly
                // to keep panel_Screen.Enabled matched.
                checkBox_AutoPlay_Click(null, EventArgs.Empty);
            }
        }

        public bool IsRestartAtTime
        {
            get
            {
                return checkBox_RestartSomeTime.Checked;
            }
            // Mirrors checkBox_RestartSomeTime_Click, because setting Checked in code does not
            // raise that handler.
            set
            {
                checkBox_RestartSomeTime.Checked = value;
                dateTimePicker_RetartTime.Enabled = value;
                numericUpDown_DayUnit.Enabled = value;
                uC_DateTimePaickerList.Enabled = value;
            }
        }
        public int RestartDayUnit
        {
            get
            {
                // The decimal is truncated to int; the control's minimum is 1.
                return (int)numericUpDown_DayUnit.Value;
            }
            set
            {
                // Raises ValueChanged only if the value differs; setting 1 on a fresh form leaves
                // the designer state, with the list visible and the single picker hidden.
                numericUpDown_DayUnit.Value = value;
            }
        }

        public TimeSpan RestartTime
        {
            get
            {
                return this.dateTimePicker_RetartTime.Value.TimeOfDay;
            }
            set
            {
                // Only hours, minutes and seconds are kept; the date part is ignored because the
                // getter returns TimeOfDay. For example, TimeSpan 1.02:30:15 becomes 02:30:15, and
                // milliseconds are dropped.
                this.dateTimePicker_RetartTime.Value = new DateTime(2011, 1, 1, value.Hours, value.Minutes, value.Seconds);
            }
            
        }

        public List<TimeSpan> RestartTimeList
        {
            get
            {
                // Returns the control's own list, so this reflects edits made in the UI, not
                // _restartTimeList.
                return this.uC_DateTimePaickerList.TimePointList;
            }
            set
            {
                this._restartTimeList = value;
                // An empty list is seeded with the current RestartTime so the control always shows
                // at least one point. The entry is added to the caller's list object itself.
                if (this._restartTimeList.Count == 0)
                {
                    this._restartTimeList.Add(this.RestartTime);
                }
                this.uC_DateTimePaickerList.UpdateTimePointList(this._restartTimeList);
            }
        }

        public bool IsUDiskPlay
        {
            get
            {
                return checkBox_UDiskPlay.Checked;
            }
            set
            {
                checkBox_UDiskPlay.Checked = value;
            }
        }

        public bool IsAutoExitAtTime
        {
            get
            {
                return this.checkBox_ExitTime.Checked;
            }
            set
            {
                this.checkBox_ExitTime.Checked = value;
                this.dateTimePicker_ExitTime.Enabled = value;
            }
        }

        public TimeSpan ExitTime
        {
            get
            {
                return this.dateTimePicker_ExitTime.Value.TimeOfDay;
            }
            set
            {
                // As with RestartTime, days and milliseconds are dropped and the date part does
                // not matter.
                this.dateTimePicker_ExitTime.Value = new DateTime(2001, 1, 1, value.Hours, value.Minutes, value.Seconds);
            }
        }
        #endregion

        #region 界面控件事件响应

        private void checkBox_RestartSomeTime_Click(object sender, EventArgs e)
        {
            dateTimePicker_RetartTime.Enabled = checkBox_RestartSomeTime.Checked;
            this.numericUpDown_DayUnit.Enabled = this.checkBox_RestartSomeTime.Checked;
            this.uC_DateTimePaickerList.Enabled = this.checkBox_RestartSomeTime.Checked;
        }

        private void checkBox_AutoPlay_Click(object sender, EventArgs e)
        {
            panel_Screen.Enabled = checkBox_AutoPlay.Checked;
        }

        /// <summary>
        /// Checks the playlist choice, and only sets DialogResult to OK if it passes.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            bool isContinue = true;

            //检查每个屏幕的播放方案选择是否合法
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                // In PlayProgram mode every screen is checked. The loop stops at the first screen that
                // has a program chosen but an empty path, and that screen is named in the message.
                int id = 0;
                for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                {
                    AutoPlaylistForScreenInfo screenPlayListInfo = GetScreenPlaylist(i);

                    // A screen passes if no program is selected, or if one is selected with a
                    // non-empty path.
                    if ((screenPlayListInfo.IsSelectProgram) && (screenPlayListInfo.selectPath == string.Empty))
                    {
                        id = i;
                        isContinue = false;
                        break;
                    }
                }

                if (!isContinue)
                {
                    // id is the index of the first failing screen. Its name is joined to the
                    // localized text with no separator.
                    string screenName = SysConfig.sysData.ScreenList[id].Name;
                    StringBuilder sb = new StringBuilder();
                    sb.Append(screenName);
                    sb.Append(ResourceFromHashtable.GetLangText(_hsLanTable, "NoSelectedPath", "未选择启动播放路径"));
                    CustomMessageBox.ShowCustomMessageBox(this, sb.ToString());
                }
            }
            else
            {
                // Outside PlayProgram mode, only screen 0 is checked.
                AutoPlaylistForScreenInfo screenPlayListInfo = GetScreenPlaylist(0);

                if ((screenPlayListInfo.IsSelectProgram) && (screenPlayListInfo.selectPath == string.Empty))
                {
                    isContinue = false;
                }

                if (!isContinue)
                {
                    CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(_hsLanTable, "NoSelectedPath", "未选择启动播放路径"));
                }
            }

            // Setting DialogResult on a modal form closes it; on failure the dialog stays open for
            // correction.
            if (isContinue)
            {
                this.DialogResult = DialogResult.OK;
            }

        }

        private void checkBox_ExitTime_Click(object sender, EventArgs e)
        {
            this.dateTimePicker_ExitTime.Enabled = this.checkBox_ExitTime.Checked;
        }

        private void numericUpDown_DayUnit_ValueChanged(object sender, EventArgs e)
        {
            // An interval of 1 day shows the list of several daily times. Larger intervals, for
            // example 3, show the single time picker instead.
            if (this.numericUpDown_DayUnit.Value <= 1)
            {
                this.dateTimePicker_RetartTime.Visible = false;
                this.uC_DateTimePaickerList.Visible = true;
                // This is the control's own list, so adding the seed time changes it before
                // UpdateTimePointList is called.
                List<TimeSpan> timePointList = this.RestartTimeList;
                if (timePointList.Count == 0)
                {
                    timePointList.Add(this.RestartTime);
                }
                this.uC_DateTimePaickerList.UpdateTimePointList(timePointList);
            }
            else
            {
                this.dateTimePicker_RetartTime.Visible = true;
                this.uC_DateTimePaickerList.Visible = false;
            }
        }

        #endregion
    }
}
