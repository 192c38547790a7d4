/*
 * User control for choosing what to play at start. Checking checkBox_SelectPlay enables the path
 * box and the browse button for a chosen file. checkBox_PlayPreProgram and its label cover falling
 * back to the last played file. The public properties read and write those controls directly,
 * except Title and FileFilter, which keep their own fields for the browse dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Nova.Windows.Forms
{
    /// <summary>
    /// 启动播放的选择: 指定的播放方案文件, 或上次的播放方案
    /// </summary>
    public partial class UC_BrowseFile : UserControl
    {
        #region 字段

        private string _title = "";

        private string _fileFilter = "";

        private string _preProgramPath = "";

        #endregion

        public UC_BrowseFile()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 选择文件对话框的标题
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        /// <summary>
        /// 选择文件对话框的过滤器, 如 "播放方案|*.plym;"
        /// </summary>
        public string FileFilter
        {
            get { return this._fileFilter; }
            set { this._fileFilter = value; }
        }

        /// <summary>
        /// 指定的播放方案文件
        /// </summary>
        public string FilePath
        {
            get { return this.textBox_FilePath.Text; }
            // Null is stored as empty text.
            set { this.textBox_FilePath.Text = value ?? ""; }
        }

        /// <summary>
        /// 上次播放的播放方案文件
        /// </summary>
        public string PreProGramPath
        {
            get { return this._preProgramPath; }
            set
            {
                // Null is stored as "", and the label always shows the same string the property
                // returns.
                this._preProgramPath = value ?? "";
                this.label_PreProgramPath.Text = this._preProgramPath;
            }
        }

        /// <summary>
        /// 是否播放指定的播放方案
        /// </summary>
        public bool IsSelectPlay
        {
            get { return this.checkBox_SelectPlay.Checked; }
            set
            {
                this.checkBox_SelectPlay.Checked = value;
                // CheckedChanged fires only when the value changes, so this call also keeps the
                // enabled state in step when the value set is the current one.
                UpdateSelectEnabled();
            }
        }

        /// <summary>
        /// 未指定时是否播放上次的播放方案
        /// </summary>
        public bool IsPlayPreProgrm
        {
            get { return this.checkBox_PlayPreProgram.Checked; }
            set { this.checkBox_PlayPreProgram.Checked = value; }
        }

        #endregion

        #region 事件

        private void UpdateSelectEnabled()
        {
            this.textBox_FilePath.Enabled = this.checkBox_SelectPlay.Checked;
            this.button_Browse.Enabled = this.checkBox_SelectPlay.Checked;
        }

        private void checkBox_SelectPlay_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSelectEnabled();
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = this._title;
                // FileFilter must use the OpenFileDialog filter format, as in the example on the
                // property; the dialog rejects a malformed string with an exception.
                dialog.Filter = this._fileFilter;
                // The dialog opens in the folder of the current path only when that file exists;
                // otherwise it picks its own starting folder.
                if (this.FilePath != "" && File.Exists(this.FilePath))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(this.FilePath);
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Cancelling leaves the previous path in place.
                    this.FilePath = dialog.FileName;
                }
            }
        }

        #endregion
    }
}
