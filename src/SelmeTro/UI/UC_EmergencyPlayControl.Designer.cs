namespace SelmeTro.UI
{
    partial class UC_EmergencyPlayControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this._player.EmergencyInsertStartedEvent -= this.Player_StateChanged;
                this._player.EmergencyInsertPausedEvent -= this.Player_StateChanged;
                this._player.EmergencyInsertStoppedEvent -= this.Player_StateChanged;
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
            this.groupBox_Screen = new System.Windows.Forms.GroupBox();
            this.label_Media = new System.Windows.Forms.Label();
            this.textBox_MediaPath = new System.Windows.Forms.TextBox();
            this.button_Browse = new System.Windows.Forms.Button();
            this.label_Duration = new System.Windows.Forms.Label();
            this.numericUpDown_Duration = new System.Windows.Forms.NumericUpDown();
            this.button_Start = new System.Windows.Forms.Button();
            this.button_Pause = new System.Windows.Forms.Button();
            this.button_Resume = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.openFileDialog_Media = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Duration)).BeginInit();
            this.groupBox_Screen.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Screen
            // 
            this.groupBox_Screen.Controls.Add(this.label_Media);
            this.groupBox_Screen.Controls.Add(this.textBox_MediaPath);
            this.groupBox_Screen.Controls.Add(this.button_Browse);
            this.groupBox_Screen.Controls.Add(this.label_Duration);
            this.groupBox_Screen.Controls.Add(this.numericUpDown_Duration);
            this.groupBox_Screen.Controls.Add(this.button_Start);
            this.groupBox_Screen.Controls.Add(this.button_Pause);
            this.groupBox_Screen.Controls.Add(this.button_Resume);
            this.groupBox_Screen.Controls.Add(this.button_Stop);
            this.groupBox_Screen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Screen.Location = new System.Drawing.Point(0, 0);
            this.groupBox_Screen.Name = "groupBox_Screen";
            this.groupBox_Screen.Size = new System.Drawing.Size(350, 92);
            this.groupBox_Screen.TabStop = false;
            this.groupBox_Screen.TabIndex = 0;
            // 
            // label_Media
            // 
            this.label_Media.AutoEllipsis = true;
            this.label_Media.Location = new System.Drawing.Point(8, 22);
            this.label_Media.Name = "label_Media";
            this.label_Media.Size = new System.Drawing.Size(60, 18);
            this.label_Media.Text = "媒体:";
            this.label_Media.TabIndex = 0;
            // 
            // textBox_MediaPath
            // 
            this.textBox_MediaPath.Location = new System.Drawing.Point(70, 19);
            this.textBox_MediaPath.Name = "textBox_MediaPath";
            this.textBox_MediaPath.Size = new System.Drawing.Size(204, 21);
            this.textBox_MediaPath.TabIndex = 1;
            // 
            // button_Browse
            // 
            this.button_Browse.Location = new System.Drawing.Point(280, 17);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(60, 25);
            this.button_Browse.Text = "浏览...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.TabIndex = 2;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // label_Duration
            // 
            this.label_Duration.AutoEllipsis = true;
            this.label_Duration.Location = new System.Drawing.Point(8, 57);
            this.label_Duration.Name = "label_Duration";
            this.label_Duration.Size = new System.Drawing.Size(60, 18);
            this.label_Duration.Text = "时长(秒):";
            this.label_Duration.TabIndex = 3;
            // 
            // numericUpDown_Duration
            // 
            this.numericUpDown_Duration.Location = new System.Drawing.Point(70, 54);
            this.numericUpDown_Duration.Name = "numericUpDown_Duration";
            this.numericUpDown_Duration.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numericUpDown_Duration.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_Duration.Size = new System.Drawing.Size(62, 21);
            this.numericUpDown_Duration.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.numericUpDown_Duration.TabIndex = 4;
            // 
            // button_Start
            // 
            this.button_Start.Location = new System.Drawing.Point(140, 52);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(48, 25);
            this.button_Start.Text = "开始";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.TabIndex = 5;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // button_Pause
            // 
            this.button_Pause.Location = new System.Drawing.Point(190, 52);
            this.button_Pause.Name = "button_Pause";
            this.button_Pause.Size = new System.Drawing.Size(48, 25);
            this.button_Pause.Text = "暂停";
            this.button_Pause.UseVisualStyleBackColor = true;
            this.button_Pause.TabIndex = 6;
            this.button_Pause.Click += new System.EventHandler(this.button_Pause_Click);
            // 
            // button_Resume
            // 
            this.button_Resume.Location = new System.Drawing.Point(240, 52);
            this.button_Resume.Name = "button_Resume";
            this.button_Resume.Size = new System.Drawing.Size(48, 25);
            this.button_Resume.Text = "继续";
            this.button_Resume.UseVisualStyleBackColor = true;
            this.button_Resume.TabIndex = 7;
            this.button_Resume.Click += new System.EventHandler(this.button_Resume_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.Location = new System.Drawing.Point(290, 52);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(50, 25);
            this.button_Stop.Text = "停止";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.TabIndex = 8;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // openFileDialog_Media
            // 
            this.openFileDialog_Media.Filter = "媒体文件|*.jpg;*.jpeg;*.bmp;*.png;*.gif;*.avi;*.wmv;*.mp4;*.mpg;*.swf|*.*|*.*";
            // 
            // UC_EmergencyPlayControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupBox_Screen);
            this.Name = "UC_EmergencyPlayControl";
            this.Size = new System.Drawing.Size(350, 92);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Duration)).EndInit();
            this.groupBox_Screen.ResumeLayout(false);
            this.groupBox_Screen.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Screen;
        private System.Windows.Forms.Label label_Media;
        private System.Windows.Forms.TextBox textBox_MediaPath;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.Label label_Duration;
        private System.Windows.Forms.NumericUpDown numericUpDown_Duration;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Button button_Pause;
        private System.Windows.Forms.Button button_Resume;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Media;
    }
}
