using System.Windows;
using Nova.Resource.Language;
namespace Nova.Updater
{
    partial class FrmDownLoad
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
            this.panel_Update = new System.Windows.Forms.Panel();
            this.panel_DownLoad = new System.Windows.Forms.Panel();
            this.progressIndicator_DownLoad = new ProgressControls.ProgressIndicator();
            this.label_Download = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panel_CheckUpdate = new System.Windows.Forms.Panel();
            this.label_CheckUpdate = new System.Windows.Forms.Label();
            this.progressIndicator_VersionCheck = new ProgressControls.ProgressIndicator();
            this.label_CurVersion = new System.Windows.Forms.Label();
            this.button_Confirm = new System.Windows.Forms.Button();
            this.panel_Update.SuspendLayout();
            this.panel_DownLoad.SuspendLayout();
            this.panel_CheckUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Update
            // 
            this.panel_Update.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Update.Controls.Add(this.panel_DownLoad);
            this.panel_Update.Controls.Add(this.panel_CheckUpdate);
            this.panel_Update.Location = new System.Drawing.Point(-6, 3);
            this.panel_Update.Name = "panel_Update";
            this.panel_Update.Size = new System.Drawing.Size(315, 305);
            this.panel_Update.TabIndex = 51;
            // 
            // panel_DownLoad
            // 
            this.panel_DownLoad.Controls.Add(this.progressIndicator_DownLoad);
            this.panel_DownLoad.Controls.Add(this.label_Download);
            this.panel_DownLoad.Controls.Add(this.progressBar);
            this.panel_DownLoad.Location = new System.Drawing.Point(25, 14);
            this.panel_DownLoad.Name = "panel_DownLoad";
            this.panel_DownLoad.Size = new System.Drawing.Size(271, 280);
            this.panel_DownLoad.TabIndex = 2;
            // 
            // progressIndicator_DownLoad
            // 
            this.progressIndicator_DownLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressIndicator_DownLoad.CircleColor = System.Drawing.Color.Green;
            this.progressIndicator_DownLoad.Location = new System.Drawing.Point(41, 9);
            this.progressIndicator_DownLoad.Name = "progressIndicator_DownLoad";
            this.progressIndicator_DownLoad.Size = new System.Drawing.Size(177, 177);
            this.progressIndicator_DownLoad.TabIndex = 51;
            // 
            // label_Download
            // 
            this.label_Download.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Download.BackColor = System.Drawing.Color.Transparent;
            this.label_Download.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Download.Location = new System.Drawing.Point(15, 198);
            this.label_Download.Name = "label_Download";
            this.label_Download.Size = new System.Drawing.Size(244, 43);
            this.label_Download.TabIndex = 50;
            this.label_Download.Text = "正在下载最新版本......";
            this.label_Download.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(4, 248);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(257, 23);
            this.progressBar.TabIndex = 13;
            // 
            // panel_CheckUpdate
            // 
            this.panel_CheckUpdate.Controls.Add(this.label_CheckUpdate);
            this.panel_CheckUpdate.Controls.Add(this.progressIndicator_VersionCheck);
            this.panel_CheckUpdate.Location = new System.Drawing.Point(26, 14);
            this.panel_CheckUpdate.Name = "panel_CheckUpdate";
            this.panel_CheckUpdate.Size = new System.Drawing.Size(271, 280);
            this.panel_CheckUpdate.TabIndex = 1;
            // 
            // label_CheckUpdate
            // 
            this.label_CheckUpdate.AutoEllipsis = true;
            this.label_CheckUpdate.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_CheckUpdate.Location = new System.Drawing.Point(14, 212);
            this.label_CheckUpdate.Name = "label_CheckUpdate";
            this.label_CheckUpdate.Size = new System.Drawing.Size(243, 49);
            this.label_CheckUpdate.TabIndex = 49;
            this.label_CheckUpdate.Text = "                ";
            this.label_CheckUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressIndicator_VersionCheck
            // 
            this.progressIndicator_VersionCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressIndicator_VersionCheck.CircleColor = System.Drawing.Color.Green;
            this.progressIndicator_VersionCheck.Location = new System.Drawing.Point(40, 5);
            this.progressIndicator_VersionCheck.Name = "progressIndicator_VersionCheck";
            this.progressIndicator_VersionCheck.Size = new System.Drawing.Size(177, 177);
            this.progressIndicator_VersionCheck.TabIndex = 0;
            this.progressIndicator_VersionCheck.Text = "progressIndicator1";
            // 
            // label_CurVersion
            // 
            this.label_CurVersion.AutoEllipsis = true;
            this.label_CurVersion.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_CurVersion.Location = new System.Drawing.Point(12, 315);
            this.label_CurVersion.Name = "label_CurVersion";
            this.label_CurVersion.Size = new System.Drawing.Size(192, 35);
            this.label_CurVersion.TabIndex = 53;
            this.label_CurVersion.Text = "当前版本:";
            this.label_CurVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_Confirm
            // 
            this.button_Confirm.Location = new System.Drawing.Point(210, 322);
            this.button_Confirm.Name = "button_Confirm";
            this.button_Confirm.Size = new System.Drawing.Size(75, 28);
            this.button_Confirm.TabIndex = 66;
            this.button_Confirm.Text = "确定";
            this.button_Confirm.UseVisualStyleBackColor = true;
            // 
            // FrmDownLoad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(303, 356);
            this.Controls.Add(this.button_Confirm);
            this.Controls.Add(this.label_CurVersion);
            this.Controls.Add(this.panel_Update);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDownLoad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "软件在线更新";
            this.panel_Update.ResumeLayout(false);
            this.panel_DownLoad.ResumeLayout(false);
            this.panel_CheckUpdate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Update;
        private System.Windows.Forms.Panel panel_DownLoad;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label_Download;
        private System.Windows.Forms.Panel panel_CheckUpdate;
        private System.Windows.Forms.Label label_CheckUpdate;
        private ProgressControls.ProgressIndicator progressIndicator_VersionCheck;
        private ProgressControls.ProgressIndicator progressIndicator_DownLoad;
        private System.Windows.Forms.Label label_CurVersion;
        private System.Windows.Forms.Button button_Confirm;
    }
}
