namespace SelmeTro.UI
{
    partial class Form_RemoteScreenManage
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
            this.SuspendLayout();
            // 
            // Form_RemoteScreenManage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(420, 300);
            this.MaximizeBox = false;
            this.Name = "Form_RemoteScreenManage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "远程屏幕管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_RemoteScreenManage_FormClosing);
            this.LocationChanged += new System.EventHandler(this.Form_RemoteScreenManage_LocationChanged);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
