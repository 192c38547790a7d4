namespace SelmeTro.UI
{
    partial class Form_EmergencyInsertControl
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
            this.uC_AllEmergencyControl = new SelmeTro.UI.UC_AllEmergencyControl();
            this.SuspendLayout();
            // 
            // uC_AllEmergencyControl
            // 
            this.uC_AllEmergencyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uC_AllEmergencyControl.Location = new System.Drawing.Point(0, 0);
            this.uC_AllEmergencyControl.Name = "uC_AllEmergencyControl";
            this.uC_AllEmergencyControl.Size = new System.Drawing.Size(372, 300);
            this.uC_AllEmergencyControl.TabIndex = 0;
            // 
            // Form_EmergencyInsertControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(372, 300);
            this.Controls.Add(this.uC_AllEmergencyControl);
            this.MaximizeBox = false;
            this.Name = "Form_EmergencyInsertControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "紧急插播";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_EmergencyInsertControl_FormClosing);
            this.LocationChanged += new System.EventHandler(this.Form_EmergencyInsertControl_LocationChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private SelmeTro.UI.UC_AllEmergencyControl uC_AllEmergencyControl;
    }
}
