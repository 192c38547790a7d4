namespace Nova.Windows.Forms
{
    partial class CustomMessageBoxForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox_Icon = new System.Windows.Forms.PictureBox();
            this.label_Text = new System.Windows.Forms.Label();
            this.button_1 = new System.Windows.Forms.Button();
            this.button_2 = new System.Windows.Forms.Button();
            this.button_3 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_Icon
            // 
            this.pictureBox_Icon.Location = new System.Drawing.Point(14, 16);
            this.pictureBox_Icon.Name = "pictureBox_Icon";
            this.pictureBox_Icon.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_Icon.TabIndex = 0;
            this.pictureBox_Icon.TabStop = false;
            // 
            // label_Text
            // 
            this.label_Text.Location = new System.Drawing.Point(56, 16);
            this.label_Text.Name = "label_Text";
            this.label_Text.Size = new System.Drawing.Size(200, 32);
            this.label_Text.TabIndex = 1;
            // 
            // button_1
            // 
            this.button_1.Location = new System.Drawing.Point(14, 60);
            this.button_1.Name = "button_1";
            this.button_1.Size = new System.Drawing.Size(75, 25);
            this.button_1.TabIndex = 2;
            this.button_1.Visible = false;
            // 
            // button_2
            // 
            this.button_2.Location = new System.Drawing.Point(95, 60);
            this.button_2.Name = "button_2";
            this.button_2.Size = new System.Drawing.Size(75, 25);
            this.button_2.TabIndex = 3;
            this.button_2.Visible = false;
            // 
            // button_3
            // 
            this.button_3.Location = new System.Drawing.Point(176, 60);
            this.button_3.Name = "button_3";
            this.button_3.Size = new System.Drawing.Size(75, 25);
            this.button_3.TabIndex = 4;
            this.button_3.Visible = false;
            // 
            // CustomMessageBoxForm
            // 
            this.ClientSize = new System.Drawing.Size(270, 95);
            this.Controls.Add(this.pictureBox_Icon);
            this.Controls.Add(this.label_Text);
            this.Controls.Add(this.button_1);
            this.Controls.Add(this.button_2);
            this.Controls.Add(this.button_3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBoxForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox_Icon;
        private System.Windows.Forms.Label label_Text;
        private System.Windows.Forms.Button button_1;
        private System.Windows.Forms.Button button_2;
        private System.Windows.Forms.Button button_3;
    }
}
