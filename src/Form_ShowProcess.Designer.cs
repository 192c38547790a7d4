namespace GallaRex
{
    partial class Form_ShowProcess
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
            this.label_ProcessInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_ProcessInfo
            // 
            this.label_ProcessInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ProcessInfo.Location = new System.Drawing.Point(0, 0);
            this.label_ProcessInfo.Name = "label_ProcessInfo";
            this.label_ProcessInfo.Size = new System.Drawing.Size(300, 60);
            this.label_ProcessInfo.TabIndex = 0;
            this.label_ProcessInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Form_ShowProcess
            // 
            this.ClientSize = new System.Drawing.Size(300, 60);
            this.ControlBox = false;
            this.Controls.Add(this.label_ProcessInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form_ShowProcess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_ProcessInfo;
    }
}
