namespace SelmeTro.UI.NotificationUI
{
    partial class UC_NotificationControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (SelmeTro.Player.NotificationPlayer player in this._notifyPlayerlist)
                {
                    player.Dispose();
                }
                this._notifyPlayerlist.Clear();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.label_Screen = new System.Windows.Forms.Label();
            this.comboBox_Screen = new System.Windows.Forms.ComboBox();
            this.groupBox_Content = new System.Windows.Forms.GroupBox();
            this.radioButton_Text = new System.Windows.Forms.RadioButton();
            this.textBox_Text = new System.Windows.Forms.TextBox();
            this.radioButton_Media = new System.Windows.Forms.RadioButton();
            this.textBox_MediaPath = new System.Windows.Forms.TextBox();
            this.button_Browse = new System.Windows.Forms.Button();
            this.label_Position = new System.Windows.Forms.Label();
            this.comboBox_Position = new System.Windows.Forms.ComboBox();
            this.label_BandSize = new System.Windows.Forms.Label();
            this.numericUpDown_BandSize = new System.Windows.Forms.NumericUpDown();
            this.groupBox_PlayCount = new System.Windows.Forms.GroupBox();
            this.radioButton_PlayTimes = new System.Windows.Forms.RadioButton();
            this.numericUpDown_PlayTimes = new System.Windows.Forms.NumericUpDown();
            this.radioButton_Duration = new System.Windows.Forms.RadioButton();
            this.numericUpDown_Duration = new System.Windows.Forms.NumericUpDown();
            this.checkBox_KeepShow = new System.Windows.Forms.CheckBox();
            this.button_Play = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.openFileDialog_Media = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BandSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PlayTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Duration)).BeginInit();
            this.groupBox_Content.SuspendLayout();
            this.groupBox_PlayCount.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Screen
            // 
            this.label_Screen.AutoEllipsis = true;
            this.label_Screen.Location = new System.Drawing.Point(10, 12);
            this.label_Screen.Name = "label_Screen";
            this.label_Screen.Size = new System.Drawing.Size(70, 18);
            this.label_Screen.Text = "显示屏:";
            this.label_Screen.TabIndex = 0;
            // 
            // comboBox_Screen
            // 
            this.comboBox_Screen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Screen.Location = new System.Drawing.Point(86, 9);
            this.comboBox_Screen.Name = "comboBox_Screen";
            this.comboBox_Screen.Size = new System.Drawing.Size(180, 20);
            this.comboBox_Screen.TabIndex = 1;
            // 
            // groupBox_Content
            // 
            this.groupBox_Content.Controls.Add(this.radioButton_Text);
            this.groupBox_Content.Controls.Add(this.textBox_Text);
            this.groupBox_Content.Controls.Add(this.radioButton_Media);
            this.groupBox_Content.Controls.Add(this.textBox_MediaPath);
            this.groupBox_Content.Controls.Add(this.button_Browse);
            this.groupBox_Content.Location = new System.Drawing.Point(10, 38);
            this.groupBox_Content.Name = "groupBox_Content";
            this.groupBox_Content.Size = new System.Drawing.Size(330, 128);
            this.groupBox_Content.TabStop = false;
            this.groupBox_Content.Text = "通知内容";
            this.groupBox_Content.TabIndex = 2;
            // 
            // radioButton_Text
            // 
            this.radioButton_Text.AutoEllipsis = true;
            this.radioButton_Text.Checked = true;
            this.radioButton_Text.Location = new System.Drawing.Point(10, 18);
            this.radioButton_Text.Name = "radioButton_Text";
            this.radioButton_Text.Size = new System.Drawing.Size(70, 20);
            this.radioButton_Text.TabStop = true;
            this.radioButton_Text.Text = "文字:";
            this.radioButton_Text.UseVisualStyleBackColor = true;
            this.radioButton_Text.TabIndex = 0;
            this.radioButton_Text.CheckedChanged += new System.EventHandler(this.radioButton_Content_CheckedChanged);
            // 
            // textBox_Text
            // 
            this.textBox_Text.Location = new System.Drawing.Point(86, 18);
            this.textBox_Text.Name = "textBox_Text";
            this.textBox_Text.Multiline = true;
            this.textBox_Text.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Text.Size = new System.Drawing.Size(234, 64);
            this.textBox_Text.TabIndex = 1;
            // 
            // radioButton_Media
            // 
            this.radioButton_Media.AutoEllipsis = true;
            this.radioButton_Media.Location = new System.Drawing.Point(10, 94);
            this.radioButton_Media.Name = "radioButton_Media";
            this.radioButton_Media.Size = new System.Drawing.Size(70, 20);
            this.radioButton_Media.Text = "媒体:";
            this.radioButton_Media.UseVisualStyleBackColor = true;
            this.radioButton_Media.TabIndex = 2;
            this.radioButton_Media.CheckedChanged += new System.EventHandler(this.radioButton_Content_CheckedChanged);
            // 
            // textBox_MediaPath
            // 
            this.textBox_MediaPath.Enabled = false;
            this.textBox_MediaPath.Location = new System.Drawing.Point(86, 93);
            this.textBox_MediaPath.Name = "textBox_MediaPath";
            this.textBox_MediaPath.Size = new System.Drawing.Size(170, 21);
            this.textBox_MediaPath.TabIndex = 3;
            // 
            // button_Browse
            // 
            this.button_Browse.Enabled = false;
            this.button_Browse.Location = new System.Drawing.Point(262, 91);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(58, 25);
            this.button_Browse.Text = "浏览...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.TabIndex = 4;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // label_Position
            // 
            this.label_Position.AutoEllipsis = true;
            this.label_Position.Location = new System.Drawing.Point(10, 178);
            this.label_Position.Name = "label_Position";
            this.label_Position.Size = new System.Drawing.Size(70, 18);
            this.label_Position.Text = "播放位置:";
            this.label_Position.TabIndex = 3;
            // 
            // comboBox_Position
            // 
            this.comboBox_Position.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Position.Items.AddRange(new object[] { "全屏", "上方", "下方", "左侧", "右侧" });
            this.comboBox_Position.Location = new System.Drawing.Point(86, 175);
            this.comboBox_Position.Name = "comboBox_Position";
            this.comboBox_Position.Size = new System.Drawing.Size(90, 20);
            this.comboBox_Position.TabIndex = 4;
            this.comboBox_Position.SelectedIndexChanged += new System.EventHandler(this.comboBox_Position_SelectedIndexChanged);
            // 
            // label_BandSize
            // 
            this.label_BandSize.AutoEllipsis = true;
            this.label_BandSize.Location = new System.Drawing.Point(184, 178);
            this.label_BandSize.Name = "label_BandSize";
            this.label_BandSize.Size = new System.Drawing.Size(80, 18);
            this.label_BandSize.Text = "宽度/高度:";
            this.label_BandSize.TabIndex = 5;
            // 
            // numericUpDown_BandSize
            // 
            this.numericUpDown_BandSize.Enabled = false;
            this.numericUpDown_BandSize.Location = new System.Drawing.Point(268, 175);
            this.numericUpDown_BandSize.Name = "numericUpDown_BandSize";
            this.numericUpDown_BandSize.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDown_BandSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_BandSize.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_BandSize.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDown_BandSize.TabIndex = 6;
            // 
            // groupBox_PlayCount
            // 
            this.groupBox_PlayCount.Controls.Add(this.radioButton_PlayTimes);
            this.groupBox_PlayCount.Controls.Add(this.numericUpDown_PlayTimes);
            this.groupBox_PlayCount.Controls.Add(this.radioButton_Duration);
            this.groupBox_PlayCount.Controls.Add(this.numericUpDown_Duration);
            this.groupBox_PlayCount.Location = new System.Drawing.Point(10, 204);
            this.groupBox_PlayCount.Name = "groupBox_PlayCount";
            this.groupBox_PlayCount.Size = new System.Drawing.Size(330, 78);
            this.groupBox_PlayCount.TabStop = false;
            this.groupBox_PlayCount.Text = "播放方式";
            this.groupBox_PlayCount.TabIndex = 7;
            // 
            // radioButton_PlayTimes
            // 
            this.radioButton_PlayTimes.AutoEllipsis = true;
            this.radioButton_PlayTimes.Checked = true;
            this.radioButton_PlayTimes.Location = new System.Drawing.Point(10, 20);
            this.radioButton_PlayTimes.Name = "radioButton_PlayTimes";
            this.radioButton_PlayTimes.Size = new System.Drawing.Size(120, 20);
            this.radioButton_PlayTimes.TabStop = true;
            this.radioButton_PlayTimes.Text = "播放次数:";
            this.radioButton_PlayTimes.UseVisualStyleBackColor = true;
            this.radioButton_PlayTimes.TabIndex = 0;
            this.radioButton_PlayTimes.CheckedChanged += new System.EventHandler(this.radioButton_Count_CheckedChanged);
            // 
            // numericUpDown_PlayTimes
            // 
            this.numericUpDown_PlayTimes.Location = new System.Drawing.Point(136, 19);
            this.numericUpDown_PlayTimes.Name = "numericUpDown_PlayTimes";
            this.numericUpDown_PlayTimes.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numericUpDown_PlayTimes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_PlayTimes.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_PlayTimes.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_PlayTimes.TabIndex = 1;
            // 
            // radioButton_Duration
            // 
            this.radioButton_Duration.AutoEllipsis = true;
            this.radioButton_Duration.Location = new System.Drawing.Point(10, 48);
            this.radioButton_Duration.Name = "radioButton_Duration";
            this.radioButton_Duration.Size = new System.Drawing.Size(120, 20);
            this.radioButton_Duration.Text = "播放时长(秒):";
            this.radioButton_Duration.UseVisualStyleBackColor = true;
            this.radioButton_Duration.TabIndex = 2;
            this.radioButton_Duration.CheckedChanged += new System.EventHandler(this.radioButton_Count_CheckedChanged);
            // 
            // numericUpDown_Duration
            // 
            this.numericUpDown_Duration.Enabled = false;
            this.numericUpDown_Duration.Location = new System.Drawing.Point(136, 47);
            this.numericUpDown_Duration.Name = "numericUpDown_Duration";
            this.numericUpDown_Duration.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numericUpDown_Duration.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_Duration.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_Duration.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.numericUpDown_Duration.TabIndex = 3;
            // 
            // checkBox_KeepShow
            // 
            this.checkBox_KeepShow.AutoEllipsis = true;
            this.checkBox_KeepShow.Location = new System.Drawing.Point(10, 290);
            this.checkBox_KeepShow.Name = "checkBox_KeepShow";
            this.checkBox_KeepShow.Size = new System.Drawing.Size(330, 20);
            this.checkBox_KeepShow.Text = "播放完后保持显示";
            this.checkBox_KeepShow.UseVisualStyleBackColor = true;
            this.checkBox_KeepShow.TabIndex = 8;
            // 
            // button_Play
            // 
            this.button_Play.Location = new System.Drawing.Point(172, 318);
            this.button_Play.Name = "button_Play";
            this.button_Play.Size = new System.Drawing.Size(80, 28);
            this.button_Play.Text = "播放";
            this.button_Play.UseVisualStyleBackColor = true;
            this.button_Play.TabIndex = 9;
            this.button_Play.Click += new System.EventHandler(this.button_Play_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.Location = new System.Drawing.Point(260, 318);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(80, 28);
            this.button_Stop.Text = "停止";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.TabIndex = 10;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // openFileDialog_Media
            // 
            this.openFileDialog_Media.Filter = "媒体文件|*.jpg;*.jpeg;*.bmp;*.png;*.gif;*.txt;*.avi;*.wmv;*.mp4;*.mpg;*.swf|*.*|*.*";
            // 
            // UC_NotificationControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label_Screen);
            this.Controls.Add(this.comboBox_Screen);
            this.Controls.Add(this.groupBox_Content);
            this.Controls.Add(this.label_Position);
            this.Controls.Add(this.comboBox_Position);
            this.Controls.Add(this.label_BandSize);
            this.Controls.Add(this.numericUpDown_BandSize);
            this.Controls.Add(this.groupBox_PlayCount);
            this.Controls.Add(this.checkBox_KeepShow);
            this.Controls.Add(this.button_Play);
            this.Controls.Add(this.button_Stop);
            this.Name = "UC_NotificationControl";
            this.Size = new System.Drawing.Size(350, 356);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BandSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PlayTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Duration)).EndInit();
            this.groupBox_Content.ResumeLayout(false);
            this.groupBox_Content.PerformLayout();
            this.groupBox_PlayCount.ResumeLayout(false);
            this.groupBox_PlayCount.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Screen;
        private System.Windows.Forms.ComboBox comboBox_Screen;
        private System.Windows.Forms.GroupBox groupBox_Content;
        private System.Windows.Forms.RadioButton radioButton_Text;
        private System.Windows.Forms.TextBox textBox_Text;
        private System.Windows.Forms.RadioButton radioButton_Media;
        private System.Windows.Forms.TextBox textBox_MediaPath;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.Label label_Position;
        private System.Windows.Forms.ComboBox comboBox_Position;
        private System.Windows.Forms.Label label_BandSize;
        private System.Windows.Forms.NumericUpDown numericUpDown_BandSize;
        private System.Windows.Forms.GroupBox groupBox_PlayCount;
        private System.Windows.Forms.RadioButton radioButton_PlayTimes;
        private System.Windows.Forms.NumericUpDown numericUpDown_PlayTimes;
        private System.Windows.Forms.RadioButton radioButton_Duration;
        private System.Windows.Forms.NumericUpDown numericUpDown_Duration;
        private System.Windows.Forms.CheckBox checkBox_KeepShow;
        private System.Windows.Forms.Button button_Play;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Media;
    }
}
