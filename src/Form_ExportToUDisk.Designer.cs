namespace GallaRex
{
    partial class Form_ExportToUDisk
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
            this.label_Disk = new System.Windows.Forms.Label();
            this.comboBox_Disk = new System.Windows.Forms.ComboBox();
            this.label_DiskFolder = new System.Windows.Forms.Label();
            this.textBox_DiskFolder = new System.Windows.Forms.TextBox();
            this.label_RenamePrex = new System.Windows.Forms.Label();
            this.textBox_RenamePrex = new System.Windows.Forms.TextBox();
            this.groupBox_Mac = new System.Windows.Forms.GroupBox();
            this.listBox_Mac = new System.Windows.Forms.ListBox();
            this.button_AddMac = new System.Windows.Forms.Button();
            this.button_DeleteMac = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox_Mac.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Disk
            // 
            this.label_Disk.AutoEllipsis = true;
            this.label_Disk.Location = new System.Drawing.Point(12, 15);
            this.label_Disk.Name = "label_Disk";
            this.label_Disk.Size = new System.Drawing.Size(100, 18);
            this.label_Disk.TabIndex = 0;
            this.label_Disk.Text = "U盘:";
            // 
            // comboBox_Disk
            // 
            this.comboBox_Disk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Disk.FormattingEnabled = true;
            this.comboBox_Disk.Location = new System.Drawing.Point(118, 12);
            this.comboBox_Disk.Name = "comboBox_Disk";
            this.comboBox_Disk.Size = new System.Drawing.Size(100, 20);
            this.comboBox_Disk.TabIndex = 1;
            // 
            // label_DiskFolder
            // 
            this.label_DiskFolder.AutoEllipsis = true;
            this.label_DiskFolder.Location = new System.Drawing.Point(12, 45);
            this.label_DiskFolder.Name = "label_DiskFolder";
            this.label_DiskFolder.Size = new System.Drawing.Size(100, 18);
            this.label_DiskFolder.TabIndex = 2;
            this.label_DiskFolder.Text = "文件夹名称:";
            // 
            // textBox_DiskFolder
            // 
            this.textBox_DiskFolder.Location = new System.Drawing.Point(118, 42);
            this.textBox_DiskFolder.Name = "textBox_DiskFolder";
            this.textBox_DiskFolder.Size = new System.Drawing.Size(200, 21);
            this.textBox_DiskFolder.TabIndex = 3;
            this.textBox_DiskFolder.Text = "PlayProgram";
            // 
            // label_RenamePrex
            // 
            this.label_RenamePrex.AutoEllipsis = true;
            this.label_RenamePrex.Location = new System.Drawing.Point(12, 75);
            this.label_RenamePrex.Name = "label_RenamePrex";
            this.label_RenamePrex.Size = new System.Drawing.Size(100, 18);
            this.label_RenamePrex.TabIndex = 4;
            this.label_RenamePrex.Text = "重名文件前缀:";
            // 
            // textBox_RenamePrex
            // 
            this.textBox_RenamePrex.Location = new System.Drawing.Point(118, 72);
            this.textBox_RenamePrex.Name = "textBox_RenamePrex";
            this.textBox_RenamePrex.Size = new System.Drawing.Size(100, 21);
            this.textBox_RenamePrex.TabIndex = 5;
            this.textBox_RenamePrex.Text = "new_";
            // 
            // groupBox_Mac
            // 
            this.groupBox_Mac.Controls.Add(this.listBox_Mac);
            this.groupBox_Mac.Controls.Add(this.button_AddMac);
            this.groupBox_Mac.Controls.Add(this.button_DeleteMac);
            this.groupBox_Mac.Location = new System.Drawing.Point(12, 104);
            this.groupBox_Mac.Name = "groupBox_Mac";
            this.groupBox_Mac.Size = new System.Drawing.Size(306, 150);
            this.groupBox_Mac.TabIndex = 6;
            this.groupBox_Mac.TabStop = false;
            this.groupBox_Mac.Text = "允许播放的电脑(MAC地址)";
            // 
            // listBox_Mac
            // 
            this.listBox_Mac.FormattingEnabled = true;
            this.listBox_Mac.ItemHeight = 12;
            this.listBox_Mac.Location = new System.Drawing.Point(10, 20);
            this.listBox_Mac.Name = "listBox_Mac";
            this.listBox_Mac.Size = new System.Drawing.Size(200, 112);
            this.listBox_Mac.TabIndex = 0;
            // 
            // button_AddMac
            // 
            this.button_AddMac.Location = new System.Drawing.Point(220, 20);
            this.button_AddMac.Name = "button_AddMac";
            this.button_AddMac.Size = new System.Drawing.Size(75, 28);
            this.button_AddMac.TabIndex = 1;
            this.button_AddMac.Text = "添加";
            this.button_AddMac.UseVisualStyleBackColor = true;
            this.button_AddMac.Click += new System.EventHandler(this.button_AddMac_Click);
            // 
            // button_DeleteMac
            // 
            this.button_DeleteMac.Location = new System.Drawing.Point(220, 56);
            this.button_DeleteMac.Name = "button_DeleteMac";
            this.button_DeleteMac.Size = new System.Drawing.Size(75, 28);
            this.button_DeleteMac.TabIndex = 2;
            this.button_DeleteMac.Text = "删除";
            this.button_DeleteMac.UseVisualStyleBackColor = true;
            this.button_DeleteMac.Click += new System.EventHandler(this.button_DeleteMac_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(150, 264);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "导出";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(243, 264);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Form_ExportToUDisk
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(330, 302);
            this.Controls.Add(this.label_Disk);
            this.Controls.Add(this.comboBox_Disk);
            this.Controls.Add(this.label_DiskFolder);
            this.Controls.Add(this.textBox_DiskFolder);
            this.Controls.Add(this.label_RenamePrex);
            this.Controls.Add(this.textBox_RenamePrex);
            this.Controls.Add(this.groupBox_Mac);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ExportToUDisk";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出至U盘";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_ExportToUDisk_Load);
            this.groupBox_Mac.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Disk;
        private System.Windows.Forms.ComboBox comboBox_Disk;
        private System.Windows.Forms.Label label_DiskFolder;
        private System.Windows.Forms.TextBox textBox_DiskFolder;
        private System.Windows.Forms.Label label_RenamePrex;
        private System.Windows.Forms.TextBox textBox_RenamePrex;
        private System.Windows.Forms.GroupBox groupBox_Mac;
        private System.Windows.Forms.ListBox listBox_Mac;
        private System.Windows.Forms.Button button_AddMac;
        private System.Windows.Forms.Button button_DeleteMac;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
