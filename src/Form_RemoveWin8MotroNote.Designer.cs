namespace GallaRex
{
    partial class Form_RemoveWin8MotroNote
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
            this.label_Note = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Note
            // 
            this.label_Note.Location = new System.Drawing.Point(12, 12);
            this.label_Note.Name = "label_Note";
            this.label_Note.Size = new System.Drawing.Size(340, 72);
            this.label_Note.TabIndex = 0;
            this.label_Note.Text = "在Windows 8/10中, 开机后系统先显示开始屏幕, 进入桌面后软件才会自动启动. 如需开机直接播放, 请将系统设置为登录后直接进入桌面.";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(277, 90);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // Form_RemoveWin8MotroNote
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_OK;
            this.ClientSize = new System.Drawing.Size(364, 128);
            this.Controls.Add(this.label_Note);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_RemoveWin8MotroNote";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "提示";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_RemoveWin8MotroNote_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Note;
        private System.Windows.Forms.Button button_OK;
    }
}
