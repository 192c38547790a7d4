namespace GallaRex
{
    partial class Form_SetShutDownInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.doublebufferGroupBoxTimeSpan = new Nova.Control.DoubleBufferControl.DoublebufferGroupBox();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelStyle = new System.Windows.Forms.Label();
            this.comboBoxOperStyle = new System.Windows.Forms.ComboBox();
            this.dateTimePickerEndTime = new System.Windows.Forms.DateTimePicker();
            this.doublebufferGroupBoxWeek = new Nova.Control.DoubleBufferControl.DoublebufferGroupBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxWeekAll = new System.Windows.Forms.CheckBox();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.groupBoxDateSet = new Nova.Control.DoubleBufferControl.DoublebufferGroupBox();
            this.checkBoxDate = new System.Windows.Forms.CheckBox();
            this.panelDateSet = new System.Windows.Forms.Panel();
            this.labelDateEnd = new System.Windows.Forms.Label();
            this.labelDateBegin = new System.Windows.Forms.Label();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStopDate = new System.Windows.Forms.DateTimePicker();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.doublebufferGroupBoxTimeSpan.SuspendLayout();
            this.doublebufferGroupBoxWeek.SuspendLayout();
            this.groupBoxDateSet.SuspendLayout();
            this.panelDateSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // doublebufferGroupBoxTimeSpan
            // 
            this.doublebufferGroupBoxTimeSpan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.doublebufferGroupBoxTimeSpan.BackColor = System.Drawing.Color.Transparent;
            this.doublebufferGroupBoxTimeSpan.Controls.Add(this.labelTime);
            this.doublebufferGroupBoxTimeSpan.Controls.Add(this.labelStyle);
            this.doublebufferGroupBoxTimeSpan.Controls.Add(this.comboBoxOperStyle);
            this.doublebufferGroupBoxTimeSpan.Controls.Add(this.dateTimePickerEndTime);
            this.doublebufferGroupBoxTimeSpan.Location = new System.Drawing.Point(14, 222);
            this.doublebufferGroupBoxTimeSpan.Name = "doublebufferGroupBoxTimeSpan";
            this.doublebufferGroupBoxTimeSpan.Size = new System.Drawing.Size(481, 64);
            this.doublebufferGroupBoxTimeSpan.TabIndex = 84;
            this.doublebufferGroupBoxTimeSpan.TabStop = false;
            this.doublebufferGroupBoxTimeSpan.Text = "计划时间设置";
            // 
            // labelTime
            // 
            this.labelTime.AutoEllipsis = true;
            this.labelTime.Location = new System.Drawing.Point(237, 10);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(84, 44);
            this.labelTime.TabIndex = 5;
            this.labelTime.Text = "计划时间";
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStyle
            // 
            this.labelStyle.AutoEllipsis = true;
            this.labelStyle.Location = new System.Drawing.Point(22, 27);
            this.labelStyle.Name = "labelStyle";
            this.labelStyle.Size = new System.Drawing.Size(63, 12);
            this.labelStyle.TabIndex = 4;
            this.labelStyle.Text = "计划类型";
            // 
            // comboBoxOperStyle
            // 
            this.comboBoxOperStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOperStyle.FormattingEnabled = true;
            this.comboBoxOperStyle.Location = new System.Drawing.Point(91, 24);
            this.comboBoxOperStyle.Name = "comboBoxOperStyle";
            this.comboBoxOperStyle.Size = new System.Drawing.Size(102, 20);
            this.comboBoxOperStyle.TabIndex = 3;
            // 
            // dateTimePickerEndTime
            // 
            this.dateTimePickerEndTime.CustomFormat = "HH:mm:ss";
            this.dateTimePickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndTime.Location = new System.Drawing.Point(318, 22);
            this.dateTimePickerEndTime.Name = "dateTimePickerEndTime";
            this.dateTimePickerEndTime.ShowUpDown = true;
            this.dateTimePickerEndTime.Size = new System.Drawing.Size(102, 21);
            this.dateTimePickerEndTime.TabIndex = 0;
            // 
            // doublebufferGroupBoxWeek
            // 
            this.doublebufferGroupBoxWeek.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.doublebufferGroupBoxWeek.BackColor = System.Drawing.Color.Transparent;
            this.doublebufferGroupBoxWeek.Controls.Add(this.checkBoxThursday);
            this.doublebufferGroupBoxWeek.Controls.Add(this.checkBoxSunday);
            this.doublebufferGroupBoxWeek.Controls.Add(this.checkBoxWednesday);
            this.doublebufferGroupBoxWeek.Controls.Add(this.checkBoxSaturday);
            this.doublebufferGroupBoxWeek.Controls.Add(this.checkBoxTuesday);
            this.doublebufferGroupBoxWeek.Controls.Add(this.checkBoxFriday);
            this.doublebufferGroupBoxWeek.Controls.Add(this.checkBoxWeekAll);
            this.doublebufferGroupBoxWeek.Controls.Add(this.checkBoxMonday);
            this.doublebufferGroupBoxWeek.Location = new System.Drawing.Point(12, 130);
            this.doublebufferGroupBoxWeek.Name = "doublebufferGroupBoxWeek";
            this.doublebufferGroupBoxWeek.Size = new System.Drawing.Size(481, 72);
            this.doublebufferGroupBoxWeek.TabIndex = 83;
            this.doublebufferGroupBoxWeek.TabStop = false;
            this.doublebufferGroupBoxWeek.Text = "每周有效天数";
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.AutoEllipsis = true;
            this.checkBoxThursday.Checked = true;
            this.checkBoxThursday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxThursday.Location = new System.Drawing.Point(354, 15);
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.Size = new System.Drawing.Size(113, 16);
            this.checkBoxThursday.TabIndex = 3;
            this.checkBoxThursday.Text = "星期四";
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            this.checkBoxThursday.CheckedChanged += new System.EventHandler(this.checkBoxThursday_CheckedChanged);
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.AutoEllipsis = true;
            this.checkBoxSunday.Checked = true;
            this.checkBoxSunday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSunday.Location = new System.Drawing.Point(264, 42);
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.Size = new System.Drawing.Size(84, 16);
            this.checkBoxSunday.TabIndex = 3;
            this.checkBoxSunday.Text = "星期天";
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            this.checkBoxSunday.CheckedChanged += new System.EventHandler(this.checkBoxSunday_CheckedChanged);
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.AutoEllipsis = true;
            this.checkBoxWednesday.Checked = true;
            this.checkBoxWednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWednesday.Location = new System.Drawing.Point(264, 15);
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.Size = new System.Drawing.Size(84, 16);
            this.checkBoxWednesday.TabIndex = 3;
            this.checkBoxWednesday.Text = "星期三";
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            this.checkBoxWednesday.CheckedChanged += new System.EventHandler(this.checkBoxWednesday_CheckedChanged);
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.AutoEllipsis = true;
            this.checkBoxSaturday.Checked = true;
            this.checkBoxSaturday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaturday.Location = new System.Drawing.Point(174, 42);
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.Size = new System.Drawing.Size(84, 16);
            this.checkBoxSaturday.TabIndex = 3;
            this.checkBoxSaturday.Text = "星期六";
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            this.checkBoxSaturday.CheckedChanged += new System.EventHandler(this.checkBoxSaturday_CheckedChanged);
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.AutoEllipsis = true;
            this.checkBoxTuesday.Checked = true;
            this.checkBoxTuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTuesday.Location = new System.Drawing.Point(174, 15);
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.Size = new System.Drawing.Size(84, 16);
            this.checkBoxTuesday.TabIndex = 3;
            this.checkBoxTuesday.Text = "星期二";
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            this.checkBoxTuesday.CheckedChanged += new System.EventHandler(this.checkBoxTuesday_CheckedChanged);
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.AutoEllipsis = true;
            this.checkBoxFriday.Checked = true;
            this.checkBoxFriday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFriday.Location = new System.Drawing.Point(84, 42);
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.Size = new System.Drawing.Size(84, 16);
            this.checkBoxFriday.TabIndex = 3;
            this.checkBoxFriday.Text = "星期五";
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            this.checkBoxFriday.CheckedChanged += new System.EventHandler(this.checkBoxFriday_CheckedChanged);
            // 
            // checkBoxWeekAll
            // 
            this.checkBoxWeekAll.AutoEllipsis = true;
            this.checkBoxWeekAll.Checked = true;
            this.checkBoxWeekAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWeekAll.Location = new System.Drawing.Point(14, 29);
            this.checkBoxWeekAll.Name = "checkBoxWeekAll";
            this.checkBoxWeekAll.Size = new System.Drawing.Size(64, 16);
            this.checkBoxWeekAll.TabIndex = 3;
            this.checkBoxWeekAll.Text = "全部";
            this.checkBoxWeekAll.UseVisualStyleBackColor = true;
            this.checkBoxWeekAll.Click += new System.EventHandler(this.checkBoxWeekAll_Click);
            this.checkBoxWeekAll.CheckedChanged += new System.EventHandler(this.checkBoxWeekAll_CheckedChanged);
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.AutoEllipsis = true;
            this.checkBoxMonday.Checked = true;
            this.checkBoxMonday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMonday.Location = new System.Drawing.Point(84, 15);
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.Size = new System.Drawing.Size(85, 16);
            this.checkBoxMonday.TabIndex = 3;
            this.checkBoxMonday.Text = "星期一";
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            this.checkBoxMonday.CheckedChanged += new System.EventHandler(this.checkBoxMonday_CheckedChanged);
            // 
            // groupBoxDateSet
            // 
            this.groupBoxDateSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDateSet.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxDateSet.Controls.Add(this.checkBoxDate);
            this.groupBoxDateSet.Controls.Add(this.panelDateSet);
            this.groupBoxDateSet.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDateSet.Name = "groupBoxDateSet";
            this.groupBoxDateSet.Size = new System.Drawing.Size(481, 101);
            this.groupBoxDateSet.TabIndex = 82;
            this.groupBoxDateSet.TabStop = false;
            this.groupBoxDateSet.Text = "有效日期";
            // 
            // checkBoxDate
            // 
            this.checkBoxDate.AutoEllipsis = true;
            this.checkBoxDate.Checked = true;
            this.checkBoxDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDate.Location = new System.Drawing.Point(7, 21);
            this.checkBoxDate.Name = "checkBoxDate";
            this.checkBoxDate.Size = new System.Drawing.Size(460, 16);
            this.checkBoxDate.TabIndex = 3;
            this.checkBoxDate.Text = "指定日期";
            this.checkBoxDate.UseVisualStyleBackColor = true;
            this.checkBoxDate.CheckedChanged += new System.EventHandler(this.checkBoxDate_CheckedChanged);
            // 
            // panelDateSet
            // 
            this.panelDateSet.Controls.Add(this.labelDateEnd);
            this.panelDateSet.Controls.Add(this.labelDateBegin);
            this.panelDateSet.Controls.Add(this.dateTimePickerStartDate);
            this.panelDateSet.Controls.Add(this.dateTimePickerStopDate);
            this.panelDateSet.Location = new System.Drawing.Point(14, 45);
            this.panelDateSet.Name = "panelDateSet";
            this.panelDateSet.Size = new System.Drawing.Size(453, 40);
            this.panelDateSet.TabIndex = 2;
            // 
            // labelDateEnd
            // 
            this.labelDateEnd.AutoEllipsis = true;
            this.labelDateEnd.Location = new System.Drawing.Point(187, 7);
            this.labelDateEnd.Name = "labelDateEnd";
            this.labelDateEnd.Size = new System.Drawing.Size(70, 23);
            this.labelDateEnd.TabIndex = 1;
            this.labelDateEnd.Text = "到";
            this.labelDateEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDateBegin
            // 
            this.labelDateBegin.AutoEllipsis = true;
            this.labelDateBegin.Location = new System.Drawing.Point(3, 7);
            this.labelDateBegin.Name = "labelDateBegin";
            this.labelDateBegin.Size = new System.Drawing.Size(70, 23);
            this.labelDateBegin.TabIndex = 1;
            this.labelDateBegin.Text = "从";
            this.labelDateBegin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(79, 9);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(102, 21);
            this.dateTimePickerStartDate.TabIndex = 0;
            this.dateTimePickerStartDate.ValueChanged += new System.EventHandler(this.dateTimePickerStartDate_ValueChanged);
            // 
            // dateTimePickerStopDate
            // 
            this.dateTimePickerStopDate.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerStopDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStopDate.Location = new System.Drawing.Point(271, 9);
            this.dateTimePickerStopDate.Name = "dateTimePickerStopDate";
            this.dateTimePickerStopDate.Size = new System.Drawing.Size(102, 21);
            this.dateTimePickerStopDate.TabIndex = 0;
            this.dateTimePickerStopDate.ValueChanged += new System.EventHandler(this.dateTimePickerStopDate_ValueChanged);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(297, 292);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(76, 30);
            this.button_Cancel.TabIndex = 87;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(105, 292);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(76, 30);
            this.button_OK.TabIndex = 88;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // Form_SetShutDownInfo
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(507, 326);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.doublebufferGroupBoxTimeSpan);
            this.Controls.Add(this.doublebufferGroupBoxWeek);
            this.Controls.Add(this.groupBoxDateSet);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SetShutDownInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "开关机设置";
            this.Load += new System.EventHandler(this.Form_SetDataTimes_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_SetShutDownInfo_FormClosing);
            this.doublebufferGroupBoxTimeSpan.ResumeLayout(false);
            this.doublebufferGroupBoxWeek.ResumeLayout(false);
            this.groupBoxDateSet.ResumeLayout(false);
            this.panelDateSet.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Nova.Control.DoubleBufferControl.DoublebufferGroupBox doublebufferGroupBoxTimeSpan;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndTime;
        private Nova.Control.DoubleBufferControl.DoublebufferGroupBox doublebufferGroupBoxWeek;
        private System.Windows.Forms.CheckBox checkBoxThursday;
        private System.Windows.Forms.CheckBox checkBoxSunday;
        private System.Windows.Forms.CheckBox checkBoxWednesday;
        private System.Windows.Forms.CheckBox checkBoxSaturday;
        private System.Windows.Forms.CheckBox checkBoxTuesday;
        private System.Windows.Forms.CheckBox checkBoxFriday;
        private System.Windows.Forms.CheckBox checkBoxWeekAll;
        private System.Windows.Forms.CheckBox checkBoxMonday;
        private Nova.Control.DoubleBufferControl.DoublebufferGroupBox groupBoxDateSet;
        private System.Windows.Forms.CheckBox checkBoxDate;
        private System.Windows.Forms.Panel panelDateSet;
        private System.Windows.Forms.Label labelDateEnd;
        private System.Windows.Forms.Label labelDateBegin;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerStopDate;
        private System.Windows.Forms.ComboBox comboBoxOperStyle;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label labelStyle;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
