namespace SelmeTro.UI
{
    partial class UC_SelectFiles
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
            this.listView_Media = new System.Windows.Forms.ListView();
            this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Type = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Duration = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_File = new System.Windows.Forms.ColumnHeader();
            this.panel_Duration = new System.Windows.Forms.Panel();
            this.numericUpDown_Duration = new System.Windows.Forms.NumericUpDown();
            this.label_Duration = new System.Windows.Forms.Label();
            this.openFileDialog_Media = new System.Windows.Forms.OpenFileDialog();
            this.panel_Duration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Duration)).BeginInit();
            this.SuspendLayout();
            // 
            // listView_Media
            // 
            this.listView_Media.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Name,
            this.columnHeader_Type,
            this.columnHeader_Duration,
            this.columnHeader_File});
            this.listView_Media.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Media.FullRowSelect = true;
            this.listView_Media.HideSelection = false;
            this.listView_Media.Location = new System.Drawing.Point(0, 0);
            this.listView_Media.MultiSelect = false;
            this.listView_Media.Name = "listView_Media";
            this.listView_Media.Size = new System.Drawing.Size(400, 220);
            this.listView_Media.TabIndex = 0;
            this.listView_Media.UseCompatibleStateImageBehavior = false;
            this.listView_Media.View = System.Windows.Forms.View.Details;
            this.listView_Media.SelectedIndexChanged += new System.EventHandler(this.listView_Media_SelectedIndexChanged);
            this.listView_Media.DoubleClick += new System.EventHandler(this.listView_Media_DoubleClick);
            // 
            // columnHeader_Name
            // 
            this.columnHeader_Name.Tag = "columnHeader_Name";
            this.columnHeader_Name.Text = "媒体";
            this.columnHeader_Name.Width = 120;
            // 
            // columnHeader_Type
            // 
            this.columnHeader_Type.Tag = "columnHeader_Type";
            this.columnHeader_Type.Text = "类型";
            this.columnHeader_Type.Width = 70;
            // 
            // columnHeader_Duration
            // 
            this.columnHeader_Duration.Tag = "columnHeader_Duration";
            this.columnHeader_Duration.Text = "播放时长";
            this.columnHeader_Duration.Width = 80;
            // 
            // columnHeader_File
            // 
            this.columnHeader_File.Tag = "columnHeader_File";
            this.columnHeader_File.Text = "文件";
            this.columnHeader_File.Width = 200;
            // 
            // panel_Duration
            // 
            this.panel_Duration.Controls.Add(this.numericUpDown_Duration);
            this.panel_Duration.Controls.Add(this.label_Duration);
            this.panel_Duration.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Duration.Location = new System.Drawing.Point(0, 220);
            this.panel_Duration.Name = "panel_Duration";
            this.panel_Duration.Size = new System.Drawing.Size(400, 30);
            this.panel_Duration.TabIndex = 1;
            // 
            // numericUpDown_Duration
            // 
            this.numericUpDown_Duration.Enabled = false;
            this.numericUpDown_Duration.Location = new System.Drawing.Point(130, 4);
            this.numericUpDown_Duration.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.numericUpDown_Duration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Duration.Name = "numericUpDown_Duration";
            this.numericUpDown_Duration.Size = new System.Drawing.Size(80, 21);
            this.numericUpDown_Duration.TabIndex = 1;
            this.numericUpDown_Duration.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_Duration.ValueChanged += new System.EventHandler(this.numericUpDown_Duration_ValueChanged);
            // 
            // label_Duration
            // 
            this.label_Duration.AutoSize = true;
            this.label_Duration.Location = new System.Drawing.Point(4, 8);
            this.label_Duration.Name = "label_Duration";
            this.label_Duration.Size = new System.Drawing.Size(100, 12);
            this.label_Duration.TabIndex = 0;
            this.label_Duration.Text = "播放时长(秒):";
            // 
            // openFileDialog_Media
            // 
            this.openFileDialog_Media.Filter = "媒体文件|*.jpg;*.jpeg;*.bmp;*.png;*.gif;*.tif;*.tiff;*.mp3;*.wav;*.wma;*.aac;*.mid;*.swf;*.avi;*.mp4;*.wmv;*.mpg;*.mpeg;*.mov;*.mkv;*.flv;*.rmvb;*.asf;*.vob|所有文件|*.*";
            this.openFileDialog_Media.Multiselect = true;
            // 
            // UC_SelectFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView_Media);
            this.Controls.Add(this.panel_Duration);
            this.Name = "UC_SelectFiles";
            this.Size = new System.Drawing.Size(400, 250);
            this.panel_Duration.ResumeLayout(false);
            this.panel_Duration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Duration)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView_Media;
        private System.Windows.Forms.ColumnHeader columnHeader_Name;
        private System.Windows.Forms.ColumnHeader columnHeader_Type;
        private System.Windows.Forms.ColumnHeader columnHeader_Duration;
        private System.Windows.Forms.ColumnHeader columnHeader_File;
        private System.Windows.Forms.Panel panel_Duration;
        private System.Windows.Forms.NumericUpDown numericUpDown_Duration;
        private System.Windows.Forms.Label label_Duration;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Media;
    }
}
