namespace GallaRex
{
    partial class Form_SettingOfPlay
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
            this.uC_PlaySetting_Log = new GallaRex.UC_PlaySetting_Log();
            this.uC_PlaySetting_Play = new GallaRex.UC_PlaySetting_Play();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uC_PlaySetting_Log
            // 
            this.uC_PlaySetting_Log.Location = new System.Drawing.Point(0, 4);
            this.uC_PlaySetting_Log.Name = "uC_PlaySetting_Log";
            this.uC_PlaySetting_Log.Size = new System.Drawing.Size(354, 36);
            this.uC_PlaySetting_Log.TabIndex = 0;
            // 
            // uC_PlaySetting_Play
            // 
            this.uC_PlaySetting_Play.Location = new System.Drawing.Point(0, 40);
            this.uC_PlaySetting_Play.Name = "uC_PlaySetting_Play";
            this.uC_PlaySetting_Play.Size = new System.Drawing.Size(354, 334);
            this.uC_PlaySetting_Play.TabIndex = 1;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(174, 380);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(267, 380);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Form_SettingOfPlay
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(356, 418);
            this.Controls.Add(this.uC_PlaySetting_Log);
            this.Controls.Add(this.uC_PlaySetting_Play);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SettingOfPlay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "播放设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_SettingOfPlay_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private UC_PlaySetting_Log uC_PlaySetting_Log;
        private UC_PlaySetting_Play uC_PlaySetting_Play;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
