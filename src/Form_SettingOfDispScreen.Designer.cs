using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GallaRex
{
    partial class Form_SettingOfDispScreen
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
            this.numericUpDown_ScreenCnt = new Nova.Control.NumericUpDownWithoutNull();
            this.button_SetScreenCnt = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.panel_DispScreen = new System.Windows.Forms.Panel();
            this.tabControl_DispScreen = new System.Windows.Forms.TabControl();
            this.label_DisplayScreenCnt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ScreenCnt)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDown_ScreenCnt
            // 
            this.numericUpDown_ScreenCnt.Location = new System.Drawing.Point(134, 13);
            this.numericUpDown_ScreenCnt.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_ScreenCnt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ScreenCnt.Name = "numericUpDown_ScreenCnt";
            this.numericUpDown_ScreenCnt.Size = new System.Drawing.Size(101, 21);
            this.numericUpDown_ScreenCnt.TabIndex = 1;
            this.numericUpDown_ScreenCnt.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // button_SetScreenCnt
            // 
            this.button_SetScreenCnt.AutoEllipsis = true;
            this.button_SetScreenCnt.ForeColor = System.Drawing.Color.Black;
            this.button_SetScreenCnt.Location = new System.Drawing.Point(237, 9);
            this.button_SetScreenCnt.Name = "button_SetScreenCnt";
            this.button_SetScreenCnt.Size = new System.Drawing.Size(63, 28);
            this.button_SetScreenCnt.TabIndex = 3;
            this.button_SetScreenCnt.Text = "更新";
            this.button_SetScreenCnt.UseVisualStyleBackColor = true;
            this.button_SetScreenCnt.Click += new System.EventHandler(this.button_SetScreenCnt_Click);
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(136, 313);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(217, 313);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // panel_DispScreen
            // 
            this.panel_DispScreen.Location = new System.Drawing.Point(7, 9);
            this.panel_DispScreen.Name = "panel_DispScreen";
            this.panel_DispScreen.Size = new System.Drawing.Size(290, 289);
            this.panel_DispScreen.TabIndex = 6;
            this.panel_DispScreen.Visible = false;
            // 
            // tabControl_DispScreen
            // 
            this.tabControl_DispScreen.Location = new System.Drawing.Point(7, 40);
            this.tabControl_DispScreen.Name = "tabControl_DispScreen";
            this.tabControl_DispScreen.SelectedIndex = 0;
            this.tabControl_DispScreen.Size = new System.Drawing.Size(293, 270);
            this.tabControl_DispScreen.TabIndex = 3;
            this.tabControl_DispScreen.Visible = false;
            // 
            // label_DisplayScreenCnt
            // 
            this.label_DisplayScreenCnt.AutoEllipsis = true;
            this.label_DisplayScreenCnt.BackColor = System.Drawing.Color.Transparent;
            this.label_DisplayScreenCnt.Location = new System.Drawing.Point(12, 9);
            this.label_DisplayScreenCnt.Name = "label_DisplayScreenCnt";
            this.label_DisplayScreenCnt.Size = new System.Drawing.Size(122, 28);
            this.label_DisplayScreenCnt.TabIndex = 7;
            this.label_DisplayScreenCnt.Text = "显示屏个数:";
            this.label_DisplayScreenCnt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form_SettingOfDispScreen
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(218, 234, 255);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(304, 349);
            this.Controls.Add(this.tabControl_DispScreen);
            this.Controls.Add(this.label_DisplayScreenCnt);
            this.Controls.Add(this.panel_DispScreen);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_SetScreenCnt);
            this.Controls.Add(this.numericUpDown_ScreenCnt);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SettingOfDispScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "显示屏设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_SettingOfDispScreen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ScreenCnt)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Nova.Control.NumericUpDownWithoutNull numericUpDown_ScreenCnt;
        private System.Windows.Forms.Button button_SetScreenCnt;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Panel panel_DispScreen;
        private System.Windows.Forms.TabControl tabControl_DispScreen;
        private System.Windows.Forms.Label label_DisplayScreenCnt;
    }
}
