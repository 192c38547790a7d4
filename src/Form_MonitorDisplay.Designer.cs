using System.Windows.Forms;
namespace GallaRex
{
    partial class Form_MonitorDisplay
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
            this.panel_MonitorPanel = new System.Windows.Forms.Panel();
            this.label_RefreshUnit = new System.Windows.Forms.Label();
            this.numericUpDown_RefreshPeriod = new System.Windows.Forms.NumericUpDown();
            this.label_RefreshPeriod = new System.Windows.Forms.Label();
            this.checkBox_MonitorAll = new System.Windows.Forms.CheckBox();
            this.label_MaxColCount = new System.Windows.Forms.Label();
            this.numericUpDown_PicCol = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RefreshPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PicCol)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_MonitorPanel
            // 
            this.panel_MonitorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_MonitorPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.panel_MonitorPanel.Location = new System.Drawing.Point(0, 33);
            this.panel_MonitorPanel.Name = "panel_MonitorPanel";
            this.panel_MonitorPanel.Size = new System.Drawing.Size(704, 335);
            this.panel_MonitorPanel.TabIndex = 0;
            // 
            // label_RefreshUnit
            // 
            this.label_RefreshUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label_RefreshUnit.AutoEllipsis = true;
            this.label_RefreshUnit.Location = new System.Drawing.Point(684, 376);
            this.label_RefreshUnit.Name = "label_RefreshUnit";
            this.label_RefreshUnit.Size = new System.Drawing.Size(17, 12);
            this.label_RefreshUnit.TabIndex = 10;
            this.label_RefreshUnit.Text = "ms";
            // 
            // numericUpDown_RefreshPeriod
            // 
            this.numericUpDown_RefreshPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_RefreshPeriod.Location = new System.Drawing.Point(595, 372);
            this.numericUpDown_RefreshPeriod.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_RefreshPeriod.Minimum = new decimal(new int[] {
            33,
            0,
            0,
            0});
            this.numericUpDown_RefreshPeriod.Name = "numericUpDown_RefreshPeriod";
            this.numericUpDown_RefreshPeriod.Size = new System.Drawing.Size(83, 21);
            this.numericUpDown_RefreshPeriod.TabIndex = 9;
            this.numericUpDown_RefreshPeriod.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDown_RefreshPeriod.TextChanged += new System.EventHandler(this.numericUpDown_RefreshPeriod_TextChanged);
            this.numericUpDown_RefreshPeriod.ValueChanged += new System.EventHandler(this.numericUpDown_RefreshPeriod_ValueChanged);
            // 
            // label_RefreshPeriod
            // 
            this.label_RefreshPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label_RefreshPeriod.AutoEllipsis = true;
            this.label_RefreshPeriod.Location = new System.Drawing.Point(481, 371);
            this.label_RefreshPeriod.Name = "label_RefreshPeriod";
            this.label_RefreshPeriod.Size = new System.Drawing.Size(108, 22);
            this.label_RefreshPeriod.TabIndex = 8;
            this.label_RefreshPeriod.Text = "刷新周期：";
            this.label_RefreshPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBox_MonitorAll
            // 
            this.checkBox_MonitorAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_MonitorAll.AutoEllipsis = true;
            this.checkBox_MonitorAll.Location = new System.Drawing.Point(0, 374);
            this.checkBox_MonitorAll.Name = "checkBox_MonitorAll";
            this.checkBox_MonitorAll.Size = new System.Drawing.Size(131, 16);
            this.checkBox_MonitorAll.TabIndex = 7;
            this.checkBox_MonitorAll.Text = "监控全部";
            this.checkBox_MonitorAll.UseVisualStyleBackColor = true;
            this.checkBox_MonitorAll.CheckedChanged += new System.EventHandler(this.checkBox_MonitorAll_CheckedChanged);
            // 
            // label_MaxColCount
            // 
            this.label_MaxColCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_MaxColCount.AutoEllipsis = true;
            this.label_MaxColCount.Location = new System.Drawing.Point(439, 6);
            this.label_MaxColCount.Name = "label_MaxColCount";
            this.label_MaxColCount.Size = new System.Drawing.Size(210, 19);
            this.label_MaxColCount.TabIndex = 12;
            this.label_MaxColCount.Text = "横向最大显示屏数：";
            this.label_MaxColCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDown_PicCol
            // 
            this.numericUpDown_PicCol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_PicCol.Location = new System.Drawing.Point(655, 6);
            this.numericUpDown_PicCol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_PicCol.Name = "numericUpDown_PicCol";
            this.numericUpDown_PicCol.Size = new System.Drawing.Size(50, 21);
            this.numericUpDown_PicCol.TabIndex = 11;
            this.numericUpDown_PicCol.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDown_PicCol.TextChanged += new System.EventHandler(this.numericUpDown_PicCol_TextChanged);
            this.numericUpDown_PicCol.Validated += new System.EventHandler(this.numericUpDown_PicCol_Validated);
            this.numericUpDown_PicCol.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_PicCol_KeyUp);
            // 
            // Form_MonitorDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 394);
            this.Controls.Add(this.label_MaxColCount);
            this.Controls.Add(this.numericUpDown_PicCol);
            this.Controls.Add(this.label_RefreshUnit);
            this.Controls.Add(this.numericUpDown_RefreshPeriod);
            this.Controls.Add(this.label_RefreshPeriod);
            this.Controls.Add(this.checkBox_MonitorAll);
            this.Controls.Add(this.panel_MonitorPanel);
            this.DoubleBuffered = true;
            this.Name = "Form_MonitorDisplay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "监控";
            this.Load += new System.EventHandler(this.Form_MonitorDisplay_Load);
            this.SizeChanged += new System.EventHandler(this.Form_MonitorDisplay_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_MonitorDisplay_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RefreshPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PicCol)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel panel_MonitorPanel;
        private Label label_RefreshUnit;
        private NumericUpDown numericUpDown_RefreshPeriod;
        private Label label_RefreshPeriod;
        private CheckBox checkBox_MonitorAll;
        private Label label_MaxColCount;
        private NumericUpDown numericUpDown_PicCol;
    }
}
