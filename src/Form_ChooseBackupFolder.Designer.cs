namespace GallaRex
{
    partial class Form_ChooseBackupFolder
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
            this.label_BackupPath = new System.Windows.Forms.Label();
            this.textBox_BackupPath = new System.Windows.Forms.TextBox();
            this.button_Browse = new System.Windows.Forms.Button();
            this.label_BackupFolder = new System.Windows.Forms.Label();
            this.textBox_BackupFolder = new System.Windows.Forms.TextBox();
            this.label_RenamePrex = new System.Windows.Forms.Label();
            this.textBox_RenamePrex = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog_Path = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label_BackupPath
            // 
            this.label_BackupPath.AutoEllipsis = true;
            this.label_BackupPath.Location = new System.Drawing.Point(12, 15);
            this.label_BackupPath.Name = "label_BackupPath";
            this.label_BackupPath.Size = new System.Drawing.Size(100, 18);
            this.label_BackupPath.TabIndex = 0;
            this.label_BackupPath.Text = "备份位置:";
            // 
            // textBox_BackupPath
            // 
            this.textBox_BackupPath.Location = new System.Drawing.Point(118, 12);
            this.textBox_BackupPath.Name = "textBox_BackupPath";
            this.textBox_BackupPath.Size = new System.Drawing.Size(200, 21);
            this.textBox_BackupPath.TabIndex = 1;
            // 
            // button_Browse
            // 
            this.button_Browse.Location = new System.Drawing.Point(324, 9);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(75, 26);
            this.button_Browse.TabIndex = 2;
            this.button_Browse.Text = "浏览...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // label_BackupFolder
            // 
            this.label_BackupFolder.AutoEllipsis = true;
            this.label_BackupFolder.Location = new System.Drawing.Point(12, 45);
            this.label_BackupFolder.Name = "label_BackupFolder";
            this.label_BackupFolder.Size = new System.Drawing.Size(100, 18);
            this.label_BackupFolder.TabIndex = 3;
            this.label_BackupFolder.Text = "文件夹名称:";
            // 
            // textBox_BackupFolder
            // 
            this.textBox_BackupFolder.Location = new System.Drawing.Point(118, 42);
            this.textBox_BackupFolder.Name = "textBox_BackupFolder";
            this.textBox_BackupFolder.Size = new System.Drawing.Size(200, 21);
            this.textBox_BackupFolder.TabIndex = 4;
            this.textBox_BackupFolder.Text = "PlayProgramBackup";
            // 
            // label_RenamePrex
            // 
            this.label_RenamePrex.AutoEllipsis = true;
            this.label_RenamePrex.Location = new System.Drawing.Point(12, 75);
            this.label_RenamePrex.Name = "label_RenamePrex";
            this.label_RenamePrex.Size = new System.Drawing.Size(100, 18);
            this.label_RenamePrex.TabIndex = 5;
            this.label_RenamePrex.Text = "重名文件前缀:";
            // 
            // textBox_RenamePrex
            // 
            this.textBox_RenamePrex.Location = new System.Drawing.Point(118, 72);
            this.textBox_RenamePrex.Name = "textBox_RenamePrex";
            this.textBox_RenamePrex.Size = new System.Drawing.Size(100, 21);
            this.textBox_RenamePrex.TabIndex = 6;
            this.textBox_RenamePrex.Text = "new_";
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(231, 108);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(324, 108);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Form_ChooseBackupFolder
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(411, 146);
            this.Controls.Add(this.label_BackupPath);
            this.Controls.Add(this.textBox_BackupPath);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.label_BackupFolder);
            this.Controls.Add(this.textBox_BackupFolder);
            this.Controls.Add(this.label_RenamePrex);
            this.Controls.Add(this.textBox_RenamePrex);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ChooseBackupFolder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "备份播放方案";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_ChooseBackupFolder_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_BackupPath;
        private System.Windows.Forms.TextBox textBox_BackupPath;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.Label label_BackupFolder;
        private System.Windows.Forms.TextBox textBox_BackupFolder;
        private System.Windows.Forms.Label label_RenamePrex;
        private System.Windows.Forms.TextBox textBox_RenamePrex;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog_Path;
    }
}
