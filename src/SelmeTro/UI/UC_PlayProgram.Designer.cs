namespace SelmeTro.UI
{
    partial class UC_PlayProgram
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
            this.components = new System.ComponentModel.Container();
            this.toolStrip_Edit = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_AddSegment = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RemoveSegment = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator_Segment = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_AddPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RemovePage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator_Page = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_AddMedia = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RemoveMedia = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator_Media = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_ScreenSetting = new System.Windows.Forms.ToolStripButton();
            this.panel_Segment = new System.Windows.Forms.Panel();
            this.listBox_Segment = new System.Windows.Forms.ListBox();
            this.panel_SegmentTime = new System.Windows.Forms.Panel();
            this.dateTimePicker_Stop = new System.Windows.Forms.DateTimePicker();
            this.label_Stop = new System.Windows.Forms.Label();
            this.dateTimePicker_Start = new System.Windows.Forms.DateTimePicker();
            this.label_Start = new System.Windows.Forms.Label();
            this.listBox_Page = new System.Windows.Forms.ListBox();
            this.uC_SelectFiles_Media = new SelmeTro.UI.UC_SelectFiles();
            this.contextMenuStrip_Play = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_Pause = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Resume = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_Edit.SuspendLayout();
            this.panel_Segment.SuspendLayout();
            this.panel_SegmentTime.SuspendLayout();
            this.contextMenuStrip_Play.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_Edit
            // 
            this.toolStrip_Edit.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Edit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_AddSegment,
            this.toolStripButton_RemoveSegment,
            this.toolStripSeparator_Segment,
            this.toolStripButton_AddPage,
            this.toolStripButton_RemovePage,
            this.toolStripSeparator_Page,
            this.toolStripButton_AddMedia,
            this.toolStripButton_RemoveMedia,
            this.toolStripSeparator_Media,
            this.toolStripButton_ScreenSetting});
            this.toolStrip_Edit.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_Edit.Name = "toolStrip_Edit";
            this.toolStrip_Edit.Size = new System.Drawing.Size(720, 25);
            this.toolStrip_Edit.TabIndex = 0;
            // 
            // toolStripButton_AddSegment
            // 
            this.toolStripButton_AddSegment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_AddSegment.Name = "toolStripButton_AddSegment";
            this.toolStripButton_AddSegment.Text = "添加时段";
            this.toolStripButton_AddSegment.Click += new System.EventHandler(this.toolStripButton_AddSegment_Click);
            // 
            // toolStripButton_RemoveSegment
            // 
            this.toolStripButton_RemoveSegment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_RemoveSegment.Name = "toolStripButton_RemoveSegment";
            this.toolStripButton_RemoveSegment.Text = "删除时段";
            this.toolStripButton_RemoveSegment.Click += new System.EventHandler(this.toolStripButton_RemoveSegment_Click);
            // 
            // toolStripSeparator_Segment
            // 
            this.toolStripSeparator_Segment.Name = "toolStripSeparator_Segment";
            // 
            // toolStripButton_AddPage
            // 
            this.toolStripButton_AddPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_AddPage.Name = "toolStripButton_AddPage";
            this.toolStripButton_AddPage.Text = "添加页面";
            this.toolStripButton_AddPage.Click += new System.EventHandler(this.toolStripButton_AddPage_Click);
            // 
            // toolStripButton_RemovePage
            // 
            this.toolStripButton_RemovePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_RemovePage.Name = "toolStripButton_RemovePage";
            this.toolStripButton_RemovePage.Text = "删除页面";
            this.toolStripButton_RemovePage.Click += new System.EventHandler(this.toolStripButton_RemovePage_Click);
            // 
            // toolStripSeparator_Page
            // 
            this.toolStripSeparator_Page.Name = "toolStripSeparator_Page";
            // 
            // toolStripButton_AddMedia
            // 
            this.toolStripButton_AddMedia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_AddMedia.Name = "toolStripButton_AddMedia";
            this.toolStripButton_AddMedia.Text = "添加媒体";
            this.toolStripButton_AddMedia.Click += new System.EventHandler(this.toolStripButton_AddMedia_Click);
            // 
            // toolStripButton_RemoveMedia
            // 
            this.toolStripButton_RemoveMedia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_RemoveMedia.Name = "toolStripButton_RemoveMedia";
            this.toolStripButton_RemoveMedia.Text = "删除媒体";
            this.toolStripButton_RemoveMedia.Click += new System.EventHandler(this.toolStripButton_RemoveMedia_Click);
            // 
            // toolStripSeparator_Media
            // 
            this.toolStripSeparator_Media.Name = "toolStripSeparator_Media";
            // 
            // toolStripButton_ScreenSetting
            // 
            this.toolStripButton_ScreenSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton_ScreenSetting.Name = "toolStripButton_ScreenSetting";
            this.toolStripButton_ScreenSetting.Text = "显示屏设置";
            this.toolStripButton_ScreenSetting.Click += new System.EventHandler(this.toolStripButton_ScreenSetting_Click);
            // 
            // panel_Segment
            // 
            this.panel_Segment.Controls.Add(this.listBox_Segment);
            this.panel_Segment.Controls.Add(this.panel_SegmentTime);
            this.panel_Segment.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_Segment.Location = new System.Drawing.Point(0, 25);
            this.panel_Segment.Name = "panel_Segment";
            this.panel_Segment.Size = new System.Drawing.Size(180, 375);
            this.panel_Segment.TabIndex = 1;
            // 
            // listBox_Segment
            // 
            this.listBox_Segment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox_Segment.IntegralHeight = false;
            this.listBox_Segment.ItemHeight = 12;
            this.listBox_Segment.Location = new System.Drawing.Point(0, 0);
            this.listBox_Segment.Name = "listBox_Segment";
            this.listBox_Segment.Size = new System.Drawing.Size(180, 315);
            this.listBox_Segment.TabIndex = 0;
            this.listBox_Segment.SelectedIndexChanged += new System.EventHandler(this.listBox_Segment_SelectedIndexChanged);
            // 
            // panel_SegmentTime
            // 
            this.panel_SegmentTime.Controls.Add(this.dateTimePicker_Stop);
            this.panel_SegmentTime.Controls.Add(this.label_Stop);
            this.panel_SegmentTime.Controls.Add(this.dateTimePicker_Start);
            this.panel_SegmentTime.Controls.Add(this.label_Start);
            this.panel_SegmentTime.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_SegmentTime.Location = new System.Drawing.Point(0, 315);
            this.panel_SegmentTime.Name = "panel_SegmentTime";
            this.panel_SegmentTime.Size = new System.Drawing.Size(180, 60);
            this.panel_SegmentTime.TabIndex = 1;
            // 
            // dateTimePicker_Stop
            // 
            this.dateTimePicker_Stop.CustomFormat = "HH:mm";
            this.dateTimePicker_Stop.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_Stop.Location = new System.Drawing.Point(70, 32);
            this.dateTimePicker_Stop.Name = "dateTimePicker_Stop";
            this.dateTimePicker_Stop.ShowUpDown = true;
            this.dateTimePicker_Stop.Size = new System.Drawing.Size(100, 21);
            this.dateTimePicker_Stop.TabIndex = 3;
            this.dateTimePicker_Stop.ValueChanged += new System.EventHandler(this.dateTimePicker_Time_ValueChanged);
            // 
            // label_Stop
            // 
            this.label_Stop.AutoSize = true;
            this.label_Stop.Location = new System.Drawing.Point(4, 36);
            this.label_Stop.Name = "label_Stop";
            this.label_Stop.Size = new System.Drawing.Size(60, 12);
            this.label_Stop.TabIndex = 2;
            this.label_Stop.Text = "结束时间:";
            // 
            // dateTimePicker_Start
            // 
            this.dateTimePicker_Start.CustomFormat = "HH:mm";
            this.dateTimePicker_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_Start.Location = new System.Drawing.Point(70, 5);
            this.dateTimePicker_Start.Name = "dateTimePicker_Start";
            this.dateTimePicker_Start.ShowUpDown = true;
            this.dateTimePicker_Start.Size = new System.Drawing.Size(100, 21);
            this.dateTimePicker_Start.TabIndex = 1;
            this.dateTimePicker_Start.ValueChanged += new System.EventHandler(this.dateTimePicker_Time_ValueChanged);
            // 
            // label_Start
            // 
            this.label_Start.AutoSize = true;
            this.label_Start.Location = new System.Drawing.Point(4, 9);
            this.label_Start.Name = "label_Start";
            this.label_Start.Size = new System.Drawing.Size(60, 12);
            this.label_Start.TabIndex = 0;
            this.label_Start.Text = "开始时间:";
            // 
            // listBox_Page
            // 
            this.listBox_Page.Dock = System.Windows.Forms.DockStyle.Left;
            this.listBox_Page.IntegralHeight = false;
            this.listBox_Page.ItemHeight = 12;
            this.listBox_Page.Location = new System.Drawing.Point(180, 25);
            this.listBox_Page.Name = "listBox_Page";
            this.listBox_Page.Size = new System.Drawing.Size(160, 375);
            this.listBox_Page.TabIndex = 2;
            this.listBox_Page.SelectedIndexChanged += new System.EventHandler(this.listBox_Page_SelectedIndexChanged);
            // 
            // uC_SelectFiles_Media
            // 
            this.uC_SelectFiles_Media.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uC_SelectFiles_Media.Location = new System.Drawing.Point(340, 25);
            this.uC_SelectFiles_Media.Name = "uC_SelectFiles_Media";
            this.uC_SelectFiles_Media.Size = new System.Drawing.Size(380, 375);
            this.uC_SelectFiles_Media.TabIndex = 3;
            this.uC_SelectFiles_Media.MediaListChanged += new System.EventHandler(this.uC_SelectFiles_Media_MediaListChanged);
            this.uC_SelectFiles_Media.MediaDoubleClick += new System.EventHandler(this.uC_SelectFiles_Media_MediaDoubleClick);
            // 
            // contextMenuStrip_Play
            // 
            this.contextMenuStrip_Play.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Pause,
            this.toolStripMenuItem_Resume});
            this.contextMenuStrip_Play.Name = "contextMenuStrip_Play";
            this.contextMenuStrip_Play.Size = new System.Drawing.Size(125, 48);
            // 
            // toolStripMenuItem_Pause
            // 
            this.toolStripMenuItem_Pause.Name = "toolStripMenuItem_Pause";
            this.toolStripMenuItem_Pause.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem_Pause.Text = "暂停";
            this.toolStripMenuItem_Pause.Click += new System.EventHandler(this.toolStripMenuItem_Pause_Click);
            // 
            // toolStripMenuItem_Resume
            // 
            this.toolStripMenuItem_Resume.Name = "toolStripMenuItem_Resume";
            this.toolStripMenuItem_Resume.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem_Resume.Text = "继续播放";
            this.toolStripMenuItem_Resume.Click += new System.EventHandler(this.toolStripMenuItem_Resume_Click);
            // 
            // UC_PlayProgram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uC_SelectFiles_Media);
            this.Controls.Add(this.listBox_Page);
            this.Controls.Add(this.panel_Segment);
            this.Controls.Add(this.toolStrip_Edit);
            this.Name = "UC_PlayProgram";
            this.Size = new System.Drawing.Size(720, 400);
            this.toolStrip_Edit.ResumeLayout(false);
            this.toolStrip_Edit.PerformLayout();
            this.panel_Segment.ResumeLayout(false);
            this.panel_SegmentTime.ResumeLayout(false);
            this.panel_SegmentTime.PerformLayout();
            this.contextMenuStrip_Play.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip_Edit;
        private System.Windows.Forms.ToolStripButton toolStripButton_AddSegment;
        private System.Windows.Forms.ToolStripButton toolStripButton_RemoveSegment;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Segment;
        private System.Windows.Forms.ToolStripButton toolStripButton_AddPage;
        private System.Windows.Forms.ToolStripButton toolStripButton_RemovePage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Page;
        private System.Windows.Forms.ToolStripButton toolStripButton_AddMedia;
        private System.Windows.Forms.ToolStripButton toolStripButton_RemoveMedia;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Media;
        private System.Windows.Forms.ToolStripButton toolStripButton_ScreenSetting;
        private System.Windows.Forms.Panel panel_Segment;
        private System.Windows.Forms.ListBox listBox_Segment;
        private System.Windows.Forms.Panel panel_SegmentTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Stop;
        private System.Windows.Forms.Label label_Stop;
        private System.Windows.Forms.DateTimePicker dateTimePicker_Start;
        private System.Windows.Forms.Label label_Start;
        private System.Windows.Forms.ListBox listBox_Page;
        private SelmeTro.UI.UC_SelectFiles uC_SelectFiles_Media;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Play;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Pause;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Resume;
    }
}
