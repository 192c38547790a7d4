namespace GallaRex
{
    partial class Form_ErrorNotice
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
            this.label_Software = new System.Windows.Forms.Label();
            this.label_Notice = new System.Windows.Forms.Label();
            this.textBox_Exception = new System.Windows.Forms.TextBox();
            this.label_Recipient = new System.Windows.Forms.Label();
            this.button_Abort = new System.Windows.Forms.Button();
            this.button_Ignore = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Software
            // 
            this.label_Software.AutoEllipsis = true;
            this.label_Software.Location = new System.Drawing.Point(12, 10);
            this.label_Software.Name = "label_Software";
            this.label_Software.Size = new System.Drawing.Size(420, 18);
            this.label_Software.TabIndex = 0;
            // 
            // label_Notice
            // 
            this.label_Notice.AutoEllipsis = true;
            this.label_Notice.Location = new System.Drawing.Point(12, 32);
            this.label_Notice.Name = "label_Notice";
            this.label_Notice.Size = new System.Drawing.Size(420, 32);
            this.label_Notice.TabIndex = 1;
            // 
            // textBox_Exception
            // 
            this.textBox_Exception.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Exception.Location = new System.Drawing.Point(12, 68);
            this.textBox_Exception.Multiline = true;
            this.textBox_Exception.Name = "textBox_Exception";
            this.textBox_Exception.ReadOnly = true;
            this.textBox_Exception.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_Exception.Size = new System.Drawing.Size(420, 160);
            this.textBox_Exception.TabIndex = 2;
            this.textBox_Exception.WordWrap = false;
            // 
            // label_Recipient
            // 
            this.label_Recipient.AutoEllipsis = true;
            this.label_Recipient.Location = new System.Drawing.Point(12, 234);
            this.label_Recipient.Name = "label_Recipient";
            this.label_Recipient.Size = new System.Drawing.Size(420, 18);
            this.label_Recipient.TabIndex = 3;
            // 
            // button_Abort
            // 
            this.button_Abort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.button_Abort.Location = new System.Drawing.Point(264, 260);
            this.button_Abort.Name = "button_Abort";
            this.button_Abort.Size = new System.Drawing.Size(80, 28);
            this.button_Abort.TabIndex = 4;
            this.button_Abort.Text = "退出程序";
            this.button_Abort.UseVisualStyleBackColor = true;
            // 
            // button_Ignore
            // 
            this.button_Ignore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.button_Ignore.Location = new System.Drawing.Point(352, 260);
            this.button_Ignore.Name = "button_Ignore";
            this.button_Ignore.Size = new System.Drawing.Size(80, 28);
            this.button_Ignore.TabIndex = 5;
            this.button_Ignore.Text = "继续运行";
            this.button_Ignore.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(352, 260);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(80, 28);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // Form_ErrorNotice
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(444, 298);
            this.Controls.Add(this.label_Software);
            this.Controls.Add(this.label_Notice);
            this.Controls.Add(this.textBox_Exception);
            this.Controls.Add(this.label_Recipient);
            this.Controls.Add(this.button_Abort);
            this.Controls.Add(this.button_Ignore);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ErrorNotice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "错误";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_ErrorNotice_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Software;
        private System.Windows.Forms.Label label_Notice;
        private System.Windows.Forms.TextBox textBox_Exception;
        private System.Windows.Forms.Label label_Recipient;
        private System.Windows.Forms.Button button_Abort;
        private System.Windows.Forms.Button button_Ignore;
        private System.Windows.Forms.Button button_OK;
    }
}
