namespace GallaRex
{
    partial class ProgressBar
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressIndicator_Download = new ProgressControls.ProgressIndicator();
            this.label_Download = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // progressIndicator_Download
            // 
            this.progressIndicator_Download.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.progressIndicator_Download.CircleColor = System.Drawing.Color.DodgerBlue;
            this.progressIndicator_Download.Location = new System.Drawing.Point(-1, 0);
            this.progressIndicator_Download.Name = "progressIndicator_Download";
            this.progressIndicator_Download.Size = new System.Drawing.Size(43, 43);
            this.progressIndicator_Download.TabIndex = 89;
            this.progressIndicator_Download.Text = "progressIndicator1";
            // 
            // label_Download
            // 
            this.label_Download.AutoEllipsis = true;
            this.label_Download.Location = new System.Drawing.Point(44, 17);
            this.label_Download.Name = "label_Download";
            this.label_Download.Size = new System.Drawing.Size(173, 12);
            this.label_Download.TabIndex = 90;
            this.label_Download.Text = "请稍后,正在从互联网更新";
            // 
            // ProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(218, 44);
            this.Controls.Add(this.label_Download);
            this.Controls.Add(this.progressIndicator_Download);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProgressBar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ProgressBar";
            this.Load += new System.EventHandler(this.ProgressBar_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressBar_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private ProgressControls.ProgressIndicator progressIndicator_Download;
        private System.Windows.Forms.Label label_Download;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
