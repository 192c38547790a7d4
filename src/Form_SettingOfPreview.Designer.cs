using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GallaRex
{
    partial class Form_SettingOfPreview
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
            this.uC_PlaySetting_preview = new GallaRex.UC_PlaySetting_Media();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uC_PlaySetting_preview
            // 
            this.uC_PlaySetting_preview.IsCyclePreview = false;
            this.uC_PlaySetting_preview.IsKeepLastShow = false;
            this.uC_PlaySetting_preview.Location = new System.Drawing.Point(-2, 2);
            this.uC_PlaySetting_preview.Name = "uC_PlaySetting_preview";
            this.uC_PlaySetting_preview.Size = new System.Drawing.Size(396, 167);
            this.uC_PlaySetting_preview.TabIndex = 0;
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(231, 167);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 9;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(97, 168);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // Form_SettingOfPreview
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(218, 234, 255);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(395, 202);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.uC_PlaySetting_preview);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SettingOfPreview";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "预览设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_SettingOfPreview_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private UC_PlaySetting_Media uC_PlaySetting_preview;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
