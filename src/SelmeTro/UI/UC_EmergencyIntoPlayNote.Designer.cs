using System.Windows;
using SelmeTro.UI;

namespace SelmeTro.UI
{
    partial class UC_EmergencyIntoPlayNote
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
            this.pictureBox_Notice = new System.Windows.Forms.PictureBox();
            this.label_IntoPlayNotice = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Notice)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_Notice
            // 
            this.pictureBox_Notice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBox_Notice.BackgroundImage = global::GallaRex.Properties.Resources.Notice2;
            this.pictureBox_Notice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_Notice.Location = new System.Drawing.Point(15, 89);
            this.pictureBox_Notice.Name = "pictureBox_Notice";
            this.pictureBox_Notice.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_Notice.TabIndex = 0;
            this.pictureBox_Notice.TabStop = false;
            // 
            // label_IntoPlayNotice
            // 
            this.label_IntoPlayNotice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_IntoPlayNotice.AutoEllipsis = true;
            this.label_IntoPlayNotice.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_IntoPlayNotice.ForeColor = System.Drawing.Color.Green;
            this.label_IntoPlayNotice.Location = new System.Drawing.Point(58, 84);
            this.label_IntoPlayNotice.Name = "label_IntoPlayNotice";
            this.label_IntoPlayNotice.Size = new System.Drawing.Size(311, 42);
            this.label_IntoPlayNotice.TabIndex = 1;
            this.label_IntoPlayNotice.Text = "当前正在播放紧急插播的内容.";
            this.label_IntoPlayNotice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UC_EmergencyIntoPlayNote
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label_IntoPlayNotice);
            this.Controls.Add(this.pictureBox_Notice);
            this.Name = "UC_EmergencyIntoPlayNote";
            this.Size = new System.Drawing.Size(372, 261);
            this.VisibleChanged += new System.EventHandler(this.UC_EmergencyIntoPlayNote_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Notice)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox_Notice;
        private System.Windows.Forms.Label label_IntoPlayNotice;

    }
}
