namespace GallaRex
{
    partial class Form_ConfigEditMode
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
            this.groupBox_EditMode = new System.Windows.Forms.GroupBox();
            this.radioButton_SignPlaylist = new System.Windows.Forms.RadioButton();
            this.radioButton_ProPlayProgram = new System.Windows.Forms.RadioButton();
            this.radioButton_SimPlayProgram = new System.Windows.Forms.RadioButton();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox_EditMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_EditMode
            // 
            this.groupBox_EditMode.Controls.Add(this.radioButton_SignPlaylist);
            this.groupBox_EditMode.Controls.Add(this.radioButton_ProPlayProgram);
            this.groupBox_EditMode.Controls.Add(this.radioButton_SimPlayProgram);
            this.groupBox_EditMode.Location = new System.Drawing.Point(12, 8);
            this.groupBox_EditMode.Name = "groupBox_EditMode";
            this.groupBox_EditMode.Size = new System.Drawing.Size(268, 104);
            this.groupBox_EditMode.TabIndex = 0;
            this.groupBox_EditMode.TabStop = false;
            this.groupBox_EditMode.Text = "编辑模式";
            // 
            // radioButton_SimPlayProgram
            // 
            this.radioButton_SimPlayProgram.AutoEllipsis = true;
            this.radioButton_SimPlayProgram.Location = new System.Drawing.Point(20, 22);
            this.radioButton_SimPlayProgram.Name = "radioButton_SimPlayProgram";
            this.radioButton_SimPlayProgram.Size = new System.Drawing.Size(230, 20);
            this.radioButton_SimPlayProgram.TabIndex = 0;
            this.radioButton_SimPlayProgram.Text = "常规播放清单";
            this.radioButton_SimPlayProgram.UseVisualStyleBackColor = true;
            // 
            // radioButton_ProPlayProgram
            // 
            this.radioButton_ProPlayProgram.AutoEllipsis = true;
            this.radioButton_ProPlayProgram.Location = new System.Drawing.Point(20, 48);
            this.radioButton_ProPlayProgram.Name = "radioButton_ProPlayProgram";
            this.radioButton_ProPlayProgram.Size = new System.Drawing.Size(230, 20);
            this.radioButton_ProPlayProgram.TabIndex = 1;
            this.radioButton_ProPlayProgram.Text = "专业播放方案";
            this.radioButton_ProPlayProgram.UseVisualStyleBackColor = true;
            // 
            // radioButton_SignPlaylist
            // 
            this.radioButton_SignPlaylist.AutoEllipsis = true;
            this.radioButton_SignPlaylist.Location = new System.Drawing.Point(20, 74);
            this.radioButton_SignPlaylist.Name = "radioButton_SignPlaylist";
            this.radioButton_SignPlaylist.Size = new System.Drawing.Size(230, 20);
            this.radioButton_SignPlaylist.TabIndex = 2;
            this.radioButton_SignPlaylist.Text = "签名机播放清单";
            this.radioButton_SignPlaylist.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(112, 122);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(205, 122);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Form_ConfigEditMode
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(292, 160);
            this.Controls.Add(this.groupBox_EditMode);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ConfigEditMode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑模式设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_ConfigEditMode_Load);
            this.groupBox_EditMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_EditMode;
        public System.Windows.Forms.RadioButton radioButton_SimPlayProgram;
        public System.Windows.Forms.RadioButton radioButton_ProPlayProgram;
        public System.Windows.Forms.RadioButton radioButton_SignPlaylist;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
