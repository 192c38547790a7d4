namespace SelmeTro.UI
{
    partial class UC_ViewSchule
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
            this.toolStrip_Schedule = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Open = new System.Windows.Forms.ToolStripButton();
            this.panel_Sign = new System.Windows.Forms.Panel();
            this.label_SignName = new System.Windows.Forms.Label();
            this.label_Sign = new System.Windows.Forms.Label();
            this.listView_Schedule = new System.Windows.Forms.ListView();
            this.columnHeader_Page = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Start = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Duration = new System.Windows.Forms.ColumnHeader();
            this.openFileDialog_Program = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip_Schedule.SuspendLayout();
            this.panel_Sign.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_Schedule
            // 
            this.toolStrip_Schedule.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Schedule.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Open});
            this.toolStrip_Schedule.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_Schedule.Name = "toolStrip_Schedule";
            this.toolStrip_Schedule.Size = new System.Drawing.Size(500, 25);
            this.toolStrip_Schedule.TabIndex = 0;
            // 
            // toolStripButton_Open
            // 
            this.toolStripButton_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_Open.Name = "toolStripButton_Open";
            this.toolStripButton_Open.Text = "打开播放方案";
            this.toolStripButton_Open.Click += new System.EventHandler(this.toolStripButton_Open_Click);
            // 
            // panel_Sign
            // 
            this.panel_Sign.Controls.Add(this.label_SignName);
            this.panel_Sign.Controls.Add(this.label_Sign);
            this.panel_Sign.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Sign.Location = new System.Drawing.Point(0, 25);
            this.panel_Sign.Name = "panel_Sign";
            this.panel_Sign.Size = new System.Drawing.Size(500, 24);
            this.panel_Sign.TabIndex = 1;
            // 
            // label_SignName
            // 
            this.label_SignName.AutoSize = true;
            this.label_SignName.Location = new System.Drawing.Point(72, 6);
            this.label_SignName.Name = "label_SignName";
            this.label_SignName.Size = new System.Drawing.Size(0, 12);
            this.label_SignName.TabIndex = 1;
            // 
            // label_Sign
            // 
            this.label_Sign.AutoSize = true;
            this.label_Sign.Location = new System.Drawing.Point(4, 6);
            this.label_Sign.Name = "label_Sign";
            this.label_Sign.Size = new System.Drawing.Size(60, 12);
            this.label_Sign.TabIndex = 0;
            this.label_Sign.Text = "播放方案:";
            // 
            // listView_Schedule
            // 
            this.listView_Schedule.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Page,
            this.columnHeader_Start,
            this.columnHeader_Duration});
            this.listView_Schedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Schedule.FullRowSelect = true;
            this.listView_Schedule.Location = new System.Drawing.Point(0, 49);
            this.listView_Schedule.Name = "listView_Schedule";
            this.listView_Schedule.Size = new System.Drawing.Size(500, 251);
            this.listView_Schedule.TabIndex = 2;
            this.listView_Schedule.UseCompatibleStateImageBehavior = false;
            this.listView_Schedule.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader_Page
            // 
            this.columnHeader_Page.Tag = "columnHeader_Page";
            this.columnHeader_Page.Text = "页面";
            this.columnHeader_Page.Width = 160;
            // 
            // columnHeader_Start
            // 
            this.columnHeader_Start.Tag = "columnHeader_Start";
            this.columnHeader_Start.Text = "开始";
            this.columnHeader_Start.Width = 100;
            // 
            // columnHeader_Duration
            // 
            this.columnHeader_Duration.Tag = "columnHeader_Duration";
            this.columnHeader_Duration.Text = "时长";
            this.columnHeader_Duration.Width = 100;
            // 
            // openFileDialog_Program
            // 
            this.openFileDialog_Program.Filter = "播放方案(.splym)|*.splym";
            // 
            // UC_ViewSchule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView_Schedule);
            this.Controls.Add(this.panel_Sign);
            this.Controls.Add(this.toolStrip_Schedule);
            this.Name = "UC_ViewSchule";
            this.Size = new System.Drawing.Size(500, 300);
            this.toolStrip_Schedule.ResumeLayout(false);
            this.toolStrip_Schedule.PerformLayout();
            this.panel_Sign.ResumeLayout(false);
            this.panel_Sign.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip_Schedule;
        private System.Windows.Forms.ToolStripButton toolStripButton_Open;
        private System.Windows.Forms.Panel panel_Sign;
        private System.Windows.Forms.Label label_SignName;
        private System.Windows.Forms.Label label_Sign;
        private System.Windows.Forms.ListView listView_Schedule;
        private System.Windows.Forms.ColumnHeader columnHeader_Page;
        private System.Windows.Forms.ColumnHeader columnHeader_Start;
        private System.Windows.Forms.ColumnHeader columnHeader_Duration;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Program;
    }
}
