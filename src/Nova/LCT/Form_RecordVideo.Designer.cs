namespace Nova.LCT
{
    partial class Form_RecordVideo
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radioButton_RecordPlayProgram = new System.Windows.Forms.RadioButton();
            this.radioButton_RecordPage = new System.Windows.Forms.RadioButton();
            this.label_Time = new System.Windows.Forms.Label();
            this.comboBox_Time = new System.Windows.Forms.ComboBox();
            this.label_Page = new System.Windows.Forms.Label();
            this.comboBox_Page = new System.Windows.Forms.ComboBox();
            this.label_DelayTime = new System.Windows.Forms.Label();
            this.textBox_DelayTime = new System.Windows.Forms.TextBox();
            this.label_ScanerCount = new System.Windows.Forms.Label();
            this.textBox_ScanerCount = new System.Windows.Forms.TextBox();
            this.checkBox_WriteToLog = new System.Windows.Forms.CheckBox();
            this.textBox_LogPath = new System.Windows.Forms.TextBox();
            this.label_StateTitle = new System.Windows.Forms.Label();
            this.label_State = new System.Windows.Forms.Label();
            this.button_Start = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.timer_PlayWait = new System.Windows.Forms.Timer(this.components);
            this.timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.timer_Duration = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // radioButton_RecordPlayProgram
            // 
            this.radioButton_RecordPlayProgram.AutoEllipsis = true;
            this.radioButton_RecordPlayProgram.Checked = true;
            this.radioButton_RecordPlayProgram.Location = new System.Drawing.Point(12, 12);
            this.radioButton_RecordPlayProgram.Name = "radioButton_RecordPlayProgram";
            this.radioButton_RecordPlayProgram.Size = new System.Drawing.Size(140, 18);
            this.radioButton_RecordPlayProgram.TabIndex = 0;
            this.radioButton_RecordPlayProgram.TabStop = true;
            this.radioButton_RecordPlayProgram.Text = "按时段录制";
            this.radioButton_RecordPlayProgram.UseVisualStyleBackColor = true;
            this.radioButton_RecordPlayProgram.CheckedChanged += new System.EventHandler(this.radioButton_RecordType_CheckedChanged);
            // 
            // radioButton_RecordPage
            // 
            this.radioButton_RecordPage.AutoEllipsis = true;
            this.radioButton_RecordPage.Location = new System.Drawing.Point(160, 12);
            this.radioButton_RecordPage.Name = "radioButton_RecordPage";
            this.radioButton_RecordPage.Size = new System.Drawing.Size(140, 18);
            this.radioButton_RecordPage.TabIndex = 1;
            this.radioButton_RecordPage.Text = "按页面录制";
            this.radioButton_RecordPage.UseVisualStyleBackColor = true;
            this.radioButton_RecordPage.CheckedChanged += new System.EventHandler(this.radioButton_RecordType_CheckedChanged);
            // 
            // label_Time
            // 
            this.label_Time.AutoEllipsis = true;
            this.label_Time.Location = new System.Drawing.Point(12, 45);
            this.label_Time.Name = "label_Time";
            this.label_Time.Size = new System.Drawing.Size(110, 18);
            this.label_Time.TabIndex = 2;
            this.label_Time.Text = "时段:";
            // 
            // comboBox_Time
            // 
            this.comboBox_Time.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Time.FormattingEnabled = true;
            this.comboBox_Time.Location = new System.Drawing.Point(128, 42);
            this.comboBox_Time.Name = "comboBox_Time";
            this.comboBox_Time.Size = new System.Drawing.Size(180, 20);
            this.comboBox_Time.TabIndex = 3;
            this.comboBox_Time.SelectedIndexChanged += new System.EventHandler(this.comboBox_Time_SelectedIndexChanged);
            // 
            // label_Page
            // 
            this.label_Page.AutoEllipsis = true;
            this.label_Page.Location = new System.Drawing.Point(12, 75);
            this.label_Page.Name = "label_Page";
            this.label_Page.Size = new System.Drawing.Size(110, 18);
            this.label_Page.TabIndex = 4;
            this.label_Page.Text = "页面:";
            // 
            // comboBox_Page
            // 
            this.comboBox_Page.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Page.FormattingEnabled = true;
            this.comboBox_Page.Location = new System.Drawing.Point(128, 72);
            this.comboBox_Page.Name = "comboBox_Page";
            this.comboBox_Page.Size = new System.Drawing.Size(180, 20);
            this.comboBox_Page.TabIndex = 5;
            // 
            // label_DelayTime
            // 
            this.label_DelayTime.AutoEllipsis = true;
            this.label_DelayTime.Location = new System.Drawing.Point(12, 105);
            this.label_DelayTime.Name = "label_DelayTime";
            this.label_DelayTime.Size = new System.Drawing.Size(110, 18);
            this.label_DelayTime.TabIndex = 6;
            this.label_DelayTime.Text = "录像延时(毫秒):";
            // 
            // textBox_DelayTime
            // 
            this.textBox_DelayTime.Location = new System.Drawing.Point(128, 102);
            this.textBox_DelayTime.Name = "textBox_DelayTime";
            this.textBox_DelayTime.Size = new System.Drawing.Size(80, 21);
            this.textBox_DelayTime.TabIndex = 7;
            this.textBox_DelayTime.Text = "1000";
            // 
            // label_ScanerCount
            // 
            this.label_ScanerCount.AutoEllipsis = true;
            this.label_ScanerCount.Location = new System.Drawing.Point(12, 135);
            this.label_ScanerCount.Name = "label_ScanerCount";
            this.label_ScanerCount.Size = new System.Drawing.Size(110, 18);
            this.label_ScanerCount.TabIndex = 8;
            this.label_ScanerCount.Text = "接收卡数:";
            // 
            // textBox_ScanerCount
            // 
            this.textBox_ScanerCount.Location = new System.Drawing.Point(128, 132);
            this.textBox_ScanerCount.Name = "textBox_ScanerCount";
            this.textBox_ScanerCount.Size = new System.Drawing.Size(80, 21);
            this.textBox_ScanerCount.TabIndex = 9;
            this.textBox_ScanerCount.Text = "2";
            // 
            // checkBox_WriteToLog
            // 
            this.checkBox_WriteToLog.AutoEllipsis = true;
            this.checkBox_WriteToLog.Location = new System.Drawing.Point(12, 165);
            this.checkBox_WriteToLog.Name = "checkBox_WriteToLog";
            this.checkBox_WriteToLog.Size = new System.Drawing.Size(110, 18);
            this.checkBox_WriteToLog.TabIndex = 10;
            this.checkBox_WriteToLog.Text = "写录像日志:";
            this.checkBox_WriteToLog.UseVisualStyleBackColor = true;
            this.checkBox_WriteToLog.CheckedChanged += new System.EventHandler(this.checkBox_WriteToLog_CheckedChanged);
            // 
            // textBox_LogPath
            // 
            this.textBox_LogPath.Location = new System.Drawing.Point(128, 162);
            this.textBox_LogPath.Name = "textBox_LogPath";
            this.textBox_LogPath.Size = new System.Drawing.Size(180, 21);
            this.textBox_LogPath.TabIndex = 11;
            // 
            // label_StateTitle
            // 
            this.label_StateTitle.AutoEllipsis = true;
            this.label_StateTitle.Location = new System.Drawing.Point(12, 197);
            this.label_StateTitle.Name = "label_StateTitle";
            this.label_StateTitle.Size = new System.Drawing.Size(110, 18);
            this.label_StateTitle.TabIndex = 12;
            this.label_StateTitle.Text = "状态:";
            // 
            // label_State
            // 
            this.label_State.AutoEllipsis = true;
            this.label_State.Location = new System.Drawing.Point(128, 197);
            this.label_State.Name = "label_State";
            this.label_State.Size = new System.Drawing.Size(180, 18);
            this.label_State.TabIndex = 13;
            this.label_State.Text = "未录像";
            // 
            // button_Start
            // 
            this.button_Start.Location = new System.Drawing.Point(141, 226);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(80, 28);
            this.button_Start.TabIndex = 14;
            this.button_Start.Text = "开始录像";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.Location = new System.Drawing.Point(228, 226);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(80, 28);
            this.button_Stop.TabIndex = 15;
            this.button_Stop.Text = "停止录像";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Enabled = false;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // timer_PlayWait
            // 
            this.timer_PlayWait.Tick += new System.EventHandler(this.timer_PlayWait_Tick);
            // 
            // timer_Delay
            // 
            this.timer_Delay.Tick += new System.EventHandler(this.timer_Delay_Tick);
            // 
            // timer_Duration
            // 
            this.timer_Duration.Tick += new System.EventHandler(this.timer_Duration_Tick);
            // 
            // Form_RecordVideo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(320, 266);
            this.Controls.Add(this.radioButton_RecordPlayProgram);
            this.Controls.Add(this.radioButton_RecordPage);
            this.Controls.Add(this.label_Time);
            this.Controls.Add(this.comboBox_Time);
            this.Controls.Add(this.label_Page);
            this.Controls.Add(this.comboBox_Page);
            this.Controls.Add(this.label_DelayTime);
            this.Controls.Add(this.textBox_DelayTime);
            this.Controls.Add(this.label_ScanerCount);
            this.Controls.Add(this.textBox_ScanerCount);
            this.Controls.Add(this.checkBox_WriteToLog);
            this.Controls.Add(this.textBox_LogPath);
            this.Controls.Add(this.label_StateTitle);
            this.Controls.Add(this.label_State);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.button_Stop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_RecordVideo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "录像控制";
            this.Load += new System.EventHandler(this.Form_RecordVideo_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_RecordVideo_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButton_RecordPlayProgram;
        private System.Windows.Forms.RadioButton radioButton_RecordPage;
        private System.Windows.Forms.Label label_Time;
        private System.Windows.Forms.ComboBox comboBox_Time;
        private System.Windows.Forms.Label label_Page;
        private System.Windows.Forms.ComboBox comboBox_Page;
        private System.Windows.Forms.Label label_DelayTime;
        private System.Windows.Forms.TextBox textBox_DelayTime;
        private System.Windows.Forms.Label label_ScanerCount;
        private System.Windows.Forms.TextBox textBox_ScanerCount;
        private System.Windows.Forms.CheckBox checkBox_WriteToLog;
        private System.Windows.Forms.TextBox textBox_LogPath;
        private System.Windows.Forms.Label label_StateTitle;
        private System.Windows.Forms.Label label_State;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.Timer timer_PlayWait;
        private System.Windows.Forms.Timer timer_Delay;
        private System.Windows.Forms.Timer timer_Duration;
    }
}
