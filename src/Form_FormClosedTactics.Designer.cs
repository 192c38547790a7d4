namespace GallaRex
{
    partial class Form_FormClosedTactics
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
            this.groupBox_Tactics = new System.Windows.Forms.GroupBox();
            this.radioButton_WaitWindow = new System.Windows.Forms.RadioButton();
            this.radioButton_CaptureDesk = new System.Windows.Forms.RadioButton();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox_Tactics.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Tactics
            // 
            this.groupBox_Tactics.Controls.Add(this.radioButton_CaptureDesk);
            this.groupBox_Tactics.Controls.Add(this.radioButton_WaitWindow);
            this.groupBox_Tactics.Location = new System.Drawing.Point(12, 8);
            this.groupBox_Tactics.Name = "groupBox_Tactics";
            this.groupBox_Tactics.Size = new System.Drawing.Size(300, 80);
            this.groupBox_Tactics.TabIndex = 0;
            this.groupBox_Tactics.TabStop = false;
            this.groupBox_Tactics.Text = "播放窗口关闭后";
            // 
            // radioButton_CaptureDesk
            // 
            this.radioButton_CaptureDesk.AutoEllipsis = true;
            this.radioButton_CaptureDesk.Checked = true;
            this.radioButton_CaptureDesk.Location = new System.Drawing.Point(20, 22);
            this.radioButton_CaptureDesk.Name = "radioButton_CaptureDesk";
            this.radioButton_CaptureDesk.Size = new System.Drawing.Size(270, 20);
            this.radioButton_CaptureDesk.TabIndex = 0;
            this.radioButton_CaptureDesk.TabStop = true;
            this.radioButton_CaptureDesk.Text = "截取桌面发送至大屏";
            this.radioButton_CaptureDesk.UseVisualStyleBackColor = true;
            // 
            // radioButton_WaitWindow
            // 
            this.radioButton_WaitWindow.AutoEllipsis = true;
            this.radioButton_WaitWindow.Location = new System.Drawing.Point(20, 48);
            this.radioButton_WaitWindow.Name = "radioButton_WaitWindow";
            this.radioButton_WaitWindow.Size = new System.Drawing.Size(270, 20);
            this.radioButton_WaitWindow.TabIndex = 1;
            this.radioButton_WaitWindow.Text = "保持最后画面, 等待播放窗口";
            this.radioButton_WaitWindow.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(144, 98);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(237, 98);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Form_FormClosedTactics
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(324, 136);
            this.Controls.Add(this.groupBox_Tactics);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_FormClosedTactics";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "窗口关闭策略";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_FormClosedTactics_Load);
            this.groupBox_Tactics.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Tactics;
        private System.Windows.Forms.RadioButton radioButton_CaptureDesk;
        private System.Windows.Forms.RadioButton radioButton_WaitWindow;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
