namespace Nova.Windows.Forms
{
    partial class UC_BrowseFile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox_SelectPlay = new System.Windows.Forms.CheckBox();
            this.textBox_FilePath = new System.Windows.Forms.TextBox();
            this.button_Browse = new System.Windows.Forms.Button();
            this.checkBox_PlayPreProgram = new System.Windows.Forms.CheckBox();
            this.label_PreProgramPath = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBox_SelectPlay
            // 
            this.checkBox_SelectPlay.AutoSize = true;
            this.checkBox_SelectPlay.Location = new System.Drawing.Point(6, 8);
            this.checkBox_SelectPlay.Name = "checkBox_SelectPlay";
            this.checkBox_SelectPlay.Size = new System.Drawing.Size(138, 16);
            this.checkBox_SelectPlay.TabIndex = 0;
            this.checkBox_SelectPlay.Text = "播放指定的播放方案:";
            this.checkBox_SelectPlay.UseVisualStyleBackColor = true;
            this.checkBox_SelectPlay.CheckedChanged += new System.EventHandler(this.checkBox_SelectPlay_CheckedChanged);
            // 
            // textBox_FilePath
            // 
            this.textBox_FilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_FilePath.Enabled = false;
            this.textBox_FilePath.Location = new System.Drawing.Point(6, 30);
            this.textBox_FilePath.Name = "textBox_FilePath";
            this.textBox_FilePath.Size = new System.Drawing.Size(226, 21);
            this.textBox_FilePath.TabIndex = 1;
            // 
            // button_Browse
            // 
            this.button_Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Browse.Enabled = false;
            this.button_Browse.Location = new System.Drawing.Point(238, 29);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(30, 23);
            this.button_Browse.TabIndex = 2;
            this.button_Browse.Text = "...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // checkBox_PlayPreProgram
            // 
            this.checkBox_PlayPreProgram.AutoSize = true;
            this.checkBox_PlayPreProgram.Checked = true;
            this.checkBox_PlayPreProgram.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_PlayPreProgram.Location = new System.Drawing.Point(6, 54);
            this.checkBox_PlayPreProgram.Name = "checkBox_PlayPreProgram";
            this.checkBox_PlayPreProgram.Size = new System.Drawing.Size(186, 16);
            this.checkBox_PlayPreProgram.TabIndex = 3;
            this.checkBox_PlayPreProgram.Text = "未指定时播放上次的播放方案:";
            this.checkBox_PlayPreProgram.UseVisualStyleBackColor = true;
            // 
            // label_PreProgramPath
            // 
            this.label_PreProgramPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_PreProgramPath.AutoEllipsis = true;
            this.label_PreProgramPath.Location = new System.Drawing.Point(6, 72);
            this.label_PreProgramPath.Name = "label_PreProgramPath";
            this.label_PreProgramPath.Size = new System.Drawing.Size(262, 18);
            this.label_PreProgramPath.TabIndex = 4;
            // 
            // UC_BrowseFile
            // 
            this.Controls.Add(this.checkBox_SelectPlay);
            this.Controls.Add(this.textBox_FilePath);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.checkBox_PlayPreProgram);
            this.Controls.Add(this.label_PreProgramPath);
            this.Name = "UC_BrowseFile";
            this.Size = new System.Drawing.Size(274, 108);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBox_SelectPlay;
        private System.Windows.Forms.TextBox textBox_FilePath;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.CheckBox checkBox_PlayPreProgram;
        private System.Windows.Forms.Label label_PreProgramPath;
    }
}
