namespace GallaRex
{
    partial class Form_ConfigPlayPPT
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
            this.label_PPTFile = new System.Windows.Forms.Label();
            this.textBox_PPTFile = new System.Windows.Forms.TextBox();
            this.button_Browse = new System.Windows.Forms.Button();
            this.label_Screen = new System.Windows.Forms.Label();
            this.comboBox_Screen = new System.Windows.Forms.ComboBox();
            this.button_Play = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.openFileDialog_PPT = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label_PPTFile
            // 
            this.label_PPTFile.AutoEllipsis = true;
            this.label_PPTFile.Location = new System.Drawing.Point(12, 15);
            this.label_PPTFile.Name = "label_PPTFile";
            this.label_PPTFile.Size = new System.Drawing.Size(90, 18);
            this.label_PPTFile.TabIndex = 0;
            this.label_PPTFile.Text = "PPT文件:";
            // 
            // textBox_PPTFile
            // 
            this.textBox_PPTFile.Location = new System.Drawing.Point(108, 12);
            this.textBox_PPTFile.Name = "textBox_PPTFile";
            this.textBox_PPTFile.Size = new System.Drawing.Size(220, 21);
            this.textBox_PPTFile.TabIndex = 1;
            // 
            // button_Browse
            // 
            this.button_Browse.Location = new System.Drawing.Point(334, 9);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(75, 28);
            this.button_Browse.TabIndex = 2;
            this.button_Browse.Text = "浏览...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // label_Screen
            // 
            this.label_Screen.AutoEllipsis = true;
            this.label_Screen.Location = new System.Drawing.Point(12, 47);
            this.label_Screen.Name = "label_Screen";
            this.label_Screen.Size = new System.Drawing.Size(90, 18);
            this.label_Screen.TabIndex = 3;
            this.label_Screen.Text = "显示屏:";
            // 
            // comboBox_Screen
            // 
            this.comboBox_Screen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Screen.FormattingEnabled = true;
            this.comboBox_Screen.Location = new System.Drawing.Point(108, 44);
            this.comboBox_Screen.Name = "comboBox_Screen";
            this.comboBox_Screen.Size = new System.Drawing.Size(120, 20);
            this.comboBox_Screen.TabIndex = 4;
            // 
            // button_Play
            // 
            this.button_Play.Location = new System.Drawing.Point(241, 80);
            this.button_Play.Name = "button_Play";
            this.button_Play.Size = new System.Drawing.Size(75, 28);
            this.button_Play.TabIndex = 5;
            this.button_Play.Text = "放映";
            this.button_Play.UseVisualStyleBackColor = true;
            this.button_Play.Click += new System.EventHandler(this.button_Play_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.Location = new System.Drawing.Point(334, 80);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(75, 28);
            this.button_Stop.TabIndex = 6;
            this.button_Stop.Text = "结束放映";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Enabled = false;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // openFileDialog_PPT
            // 
            this.openFileDialog_PPT.Filter = "PPT (*.ppt;*.pptx)|*.ppt;*.pptx";
            // 
            // Form_ConfigPlayPPT
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(421, 118);
            this.Controls.Add(this.label_PPTFile);
            this.Controls.Add(this.textBox_PPTFile);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.label_Screen);
            this.Controls.Add(this.comboBox_Screen);
            this.Controls.Add(this.button_Play);
            this.Controls.Add(this.button_Stop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form_ConfigPlayPPT";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "播放PPT";
            this.Load += new System.EventHandler(this.Form_ConfigPlayPPT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_PPTFile;
        private System.Windows.Forms.TextBox textBox_PPTFile;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.Label label_Screen;
        private System.Windows.Forms.ComboBox comboBox_Screen;
        private System.Windows.Forms.Button button_Play;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.OpenFileDialog openFileDialog_PPT;
    }
}
