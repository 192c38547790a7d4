namespace SelmeTro.UI
{
    partial class UC_PlayList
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
            this.toolStripButton_AddPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RemovePage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator_Page = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_AddMedia = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RemoveMedia = new System.Windows.Forms.ToolStripButton();
            this.panel_Sign = new System.Windows.Forms.Panel();
            this.label_SignName = new System.Windows.Forms.Label();
            this.label_Sign = new System.Windows.Forms.Label();
            this.listBox_Page = new System.Windows.Forms.ListBox();
            this.uC_SelectFiles_Media = new SelmeTro.UI.UC_SelectFiles();
            this.contextMenuStrip_Play = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_Pause = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Resume = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_Edit.SuspendLayout();
            this.panel_Sign.SuspendLayout();
            this.contextMenuStrip_Play.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_Edit
            // 
            this.toolStrip_Edit.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Edit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_AddPage,
            this.toolStripButton_RemovePage,
            this.toolStripSeparator_Page,
            this.toolStripButton_AddMedia,
            this.toolStripButton_RemoveMedia});
            this.toolStrip_Edit.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_Edit.Name = "toolStrip_Edit";
            this.toolStrip_Edit.Size = new System.Drawing.Size(600, 25);
            this.toolStrip_Edit.TabIndex = 0;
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
            // panel_Sign
            // 
            this.panel_Sign.Controls.Add(this.label_SignName);
            this.panel_Sign.Controls.Add(this.label_Sign);
            this.panel_Sign.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Sign.Location = new System.Drawing.Point(0, 25);
            this.panel_Sign.Name = "panel_Sign";
            this.panel_Sign.Size = new System.Drawing.Size(600, 24);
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
            // listBox_Page
            // 
            this.listBox_Page.Dock = System.Windows.Forms.DockStyle.Left;
            this.listBox_Page.IntegralHeight = false;
            this.listBox_Page.ItemHeight = 12;
            this.listBox_Page.Location = new System.Drawing.Point(0, 49);
            this.listBox_Page.Name = "listBox_Page";
            this.listBox_Page.Size = new System.Drawing.Size(160, 351);
            this.listBox_Page.TabIndex = 2;
            this.listBox_Page.SelectedIndexChanged += new System.EventHandler(this.listBox_Page_SelectedIndexChanged);
            // 
            // uC_SelectFiles_Media
            // 
            this.uC_SelectFiles_Media.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uC_SelectFiles_Media.Location = new System.Drawing.Point(160, 49);
            this.uC_SelectFiles_Media.Name = "uC_SelectFiles_Media";
            this.uC_SelectFiles_Media.Size = new System.Drawing.Size(440, 351);
            this.uC_SelectFiles_Media.TabIndex = 3;
            this.uC_SelectFiles_Media.MediaListChanged += new System.EventHandler(this.uC_SelectFiles_Media_MediaListChanged);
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
            // UC_PlayList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uC_SelectFiles_Media);
            this.Controls.Add(this.listBox_Page);
            this.Controls.Add(this.panel_Sign);
            this.Controls.Add(this.toolStrip_Edit);
            this.Name = "UC_PlayList";
            this.Size = new System.Drawing.Size(600, 400);
            this.toolStrip_Edit.ResumeLayout(false);
            this.toolStrip_Edit.PerformLayout();
            this.panel_Sign.ResumeLayout(false);
            this.panel_Sign.PerformLayout();
            this.contextMenuStrip_Play.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip_Edit;
        private System.Windows.Forms.ToolStripButton toolStripButton_AddPage;
        private System.Windows.Forms.ToolStripButton toolStripButton_RemovePage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Page;
        private System.Windows.Forms.ToolStripButton toolStripButton_AddMedia;
        private System.Windows.Forms.ToolStripButton toolStripButton_RemoveMedia;
        private System.Windows.Forms.Panel panel_Sign;
        private System.Windows.Forms.Label label_SignName;
        private System.Windows.Forms.Label label_Sign;
        private System.Windows.Forms.ListBox listBox_Page;
        private SelmeTro.UI.UC_SelectFiles uC_SelectFiles_Media;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Play;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Pause;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Resume;
    }
}
