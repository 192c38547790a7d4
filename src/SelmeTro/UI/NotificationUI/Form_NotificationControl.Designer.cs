namespace SelmeTro.UI.NotificationUI
{
    partial class Form_NotificationControl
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
            this.uC_NotificationControl = new SelmeTro.UI.NotificationUI.UC_NotificationControl();
            this.SuspendLayout();
            // 
            // uC_NotificationControl
            // 
            this.uC_NotificationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uC_NotificationControl.Location = new System.Drawing.Point(0, 0);
            this.uC_NotificationControl.Name = "uC_NotificationControl";
            this.uC_NotificationControl.Size = new System.Drawing.Size(350, 356);
            this.uC_NotificationControl.TabIndex = 0;
            // 
            // Form_NotificationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(350, 356);
            this.Controls.Add(this.uC_NotificationControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form_NotificationControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "通知";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_NotificationControl_FormClosing);
            this.LocationChanged += new System.EventHandler(this.Form_NotificationControl_LocationChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private SelmeTro.UI.NotificationUI.UC_NotificationControl uC_NotificationControl;
    }
}
