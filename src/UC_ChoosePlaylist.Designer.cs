namespace GallaRex
{
	partial class UC_ChoosePlaylist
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

		private void InitializeComponent()
		{
			this.tabControl_Screen = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// tabControl_Screen
			// 
			this.tabControl_Screen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl_Screen.Location = new System.Drawing.Point(0, 0);
			this.tabControl_Screen.Name = "tabControl_Screen";
			this.tabControl_Screen.SelectedIndex = 0;
			this.tabControl_Screen.Size = new System.Drawing.Size(371, 115);
			this.tabControl_Screen.TabIndex = 1;
			// 
			// UC_ChoosePlaylist
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.Controls.Add(this.tabControl_Screen);
			this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
			this.Name = "UC_ChoosePlaylist";
			this.Size = new System.Drawing.Size(371, 115);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TabControl tabControl_Screen;
	}
}
