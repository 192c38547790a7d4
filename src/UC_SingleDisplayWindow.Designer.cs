using System.Windows;
namespace GallaRex
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    partial class UC_SingleDisplayWindow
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_DisplayName = new System.Windows.Forms.Label();
            this.pictureBox_Display = new GallaRex.PictureBox_DrawPic();
            this.checkBox_IsMonitor = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Display)).BeginInit();
            this.SuspendLayout();
            // 
            // label_DisplayName
            // 
            this.label_DisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_DisplayName.AutoEllipsis = true;
            this.label_DisplayName.Location = new System.Drawing.Point(3, 170);
            this.label_DisplayName.Name = "label_DisplayName";
            this.label_DisplayName.Size = new System.Drawing.Size(112, 19);
            this.label_DisplayName.TabIndex = 0;
            this.label_DisplayName.Text = "显示屏1";
            this.label_DisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox_Display
            // 
            this.pictureBox_Display.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Display.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pictureBox_Display.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_Display.Location = new System.Drawing.Point(3, 0);
            this.pictureBox_Display.Name = "pictureBox_Display";
            this.pictureBox_Display.Size = new System.Drawing.Size(186, 167);
            this.pictureBox_Display.TabIndex = 1;
            this.pictureBox_Display.TabStop = false;
            // 
            // checkBox_IsMonitor
            // 
            this.checkBox_IsMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_IsMonitor.AutoEllipsis = true;
            this.checkBox_IsMonitor.Location = new System.Drawing.Point(121, 170);
            this.checkBox_IsMonitor.Name = "checkBox_IsMonitor";
            this.checkBox_IsMonitor.Size = new System.Drawing.Size(68, 19);
            this.checkBox_IsMonitor.TabIndex = 2;
            this.checkBox_IsMonitor.Text = "监控";
            this.checkBox_IsMonitor.UseVisualStyleBackColor = true;
            this.checkBox_IsMonitor.CheckedChanged += new System.EventHandler(this.checkBox_IsMonitor_CheckedChanged);
            // 
            // UC_SingleDisplayWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.checkBox_IsMonitor);
            this.Controls.Add(this.pictureBox_Display);
            this.Controls.Add(this.label_DisplayName);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(192, 192);
            this.Name = "UC_SingleDisplayWindow";
            this.Size = new System.Drawing.Size(192, 192);
            this.Load += new System.EventHandler(this.UC_SingleDisplayWindow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Display)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_DisplayName;
        private PictureBox_DrawPic pictureBox_Display;
        private System.Windows.Forms.CheckBox checkBox_IsMonitor;


    }
}
