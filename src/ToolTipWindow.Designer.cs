namespace GallaRex
{
    partial class ToolTipWindow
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
            this.components = new System.ComponentModel.Container();
            this.label_Tip = new System.Windows.Forms.Label();
            this.timer_Hide = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label_Tip
            // 
            this.label_Tip.AutoSize = true;
            this.label_Tip.Location = new System.Drawing.Point(6, 5);
            this.label_Tip.Name = "label_Tip";
            this.label_Tip.Size = new System.Drawing.Size(0, 12);
            this.label_Tip.TabIndex = 0;
            // 
            // timer_Hide
            // 
            this.timer_Hide.Tick += new System.EventHandler(this.timer_Hide_Tick);
            // 
            // ToolTipWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(120, 22);
            this.Controls.Add(this.label_Tip);
            this.ForeColor = System.Drawing.SystemColors.InfoText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ToolTipWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Tip;
        private System.Windows.Forms.Timer timer_Hide;
    }
}
