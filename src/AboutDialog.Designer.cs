namespace GallaRex
{
    partial class AboutDialog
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
            this.pictureBox_About = new System.Windows.Forms.PictureBox();
            this.label_ProductName = new System.Windows.Forms.Label();
            this.label_CompanyName = new System.Windows.Forms.Label();
            this.label_URL = new System.Windows.Forms.Label();
            this.label_CopyRight = new System.Windows.Forms.Label();
            this.textBox_Description = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_About)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_About
            // 
            this.pictureBox_About.Location = new System.Drawing.Point(12, 12);
            this.pictureBox_About.Name = "pictureBox_About";
            this.pictureBox_About.Size = new System.Drawing.Size(100, 200);
            this.pictureBox_About.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_About.TabIndex = 0;
            this.pictureBox_About.TabStop = false;
            // 
            // label_ProductName
            // 
            this.label_ProductName.AutoEllipsis = true;
            this.label_ProductName.Location = new System.Drawing.Point(124, 12);
            this.label_ProductName.Name = "label_ProductName";
            this.label_ProductName.Size = new System.Drawing.Size(210, 20);
            this.label_ProductName.TabIndex = 1;
            // 
            // label_CompanyName
            // 
            this.label_CompanyName.AutoEllipsis = true;
            this.label_CompanyName.Location = new System.Drawing.Point(124, 38);
            this.label_CompanyName.Name = "label_CompanyName";
            this.label_CompanyName.Size = new System.Drawing.Size(210, 20);
            this.label_CompanyName.TabIndex = 2;
            // 
            // label_URL
            // 
            this.label_URL.AutoEllipsis = true;
            this.label_URL.Location = new System.Drawing.Point(124, 64);
            this.label_URL.Name = "label_URL";
            this.label_URL.Size = new System.Drawing.Size(210, 20);
            this.label_URL.TabIndex = 3;
            // 
            // label_CopyRight
            // 
            this.label_CopyRight.AutoEllipsis = true;
            this.label_CopyRight.Location = new System.Drawing.Point(124, 90);
            this.label_CopyRight.Name = "label_CopyRight";
            this.label_CopyRight.Size = new System.Drawing.Size(210, 36);
            this.label_CopyRight.TabIndex = 4;
            // 
            // textBox_Description
            // 
            this.textBox_Description.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_Description.Location = new System.Drawing.Point(124, 132);
            this.textBox_Description.Multiline = true;
            this.textBox_Description.Name = "textBox_Description";
            this.textBox_Description.ReadOnly = true;
            this.textBox_Description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Description.Size = new System.Drawing.Size(210, 80);
            this.textBox_Description.TabIndex = 5;
            this.textBox_Description.TabStop = false;
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(259, 220);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_OK;
            this.ClientSize = new System.Drawing.Size(346, 258);
            this.Controls.Add(this.pictureBox_About);
            this.Controls.Add(this.label_ProductName);
            this.Controls.Add(this.label_CompanyName);
            this.Controls.Add(this.label_URL);
            this.Controls.Add(this.label_CopyRight);
            this.Controls.Add(this.textBox_Description);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_About)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox_About;
        private System.Windows.Forms.Label label_ProductName;
        private System.Windows.Forms.Label label_CompanyName;
        private System.Windows.Forms.Label label_URL;
        private System.Windows.Forms.Label label_CopyRight;
        private System.Windows.Forms.TextBox textBox_Description;
        private System.Windows.Forms.Button button_OK;
    }
}
