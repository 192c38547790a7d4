namespace SelmeTro.UI
{
    partial class UC_AllEmergencyControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.flowLayoutPanel_Screens = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel_Screens
            // 
            this.flowLayoutPanel_Screens.AutoScroll = true;
            this.flowLayoutPanel_Screens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel_Screens.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel_Screens.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel_Screens.Name = "flowLayoutPanel_Screens";
            this.flowLayoutPanel_Screens.Size = new System.Drawing.Size(372, 300);
            this.flowLayoutPanel_Screens.TabIndex = 0;
            this.flowLayoutPanel_Screens.WrapContents = false;
            // 
            // UC_AllEmergencyControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flowLayoutPanel_Screens);
            this.Name = "UC_AllEmergencyControl";
            this.Size = new System.Drawing.Size(372, 300);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Screens;
    }
}
