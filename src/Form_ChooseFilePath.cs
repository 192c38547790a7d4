/*
 * Asks where to save a converted play program and makes sure the result names a file in an
 * existing folder and ends in .plym. Load reads the language table that supplies both the save
 * dialog's filter label and the error message. Browse fills the text box from a save dialog
 * filtered to .plym. OK checks the typed or chosen path, appends the extension when it is missing,
 * writes the final path back to the text box and closes, so FileName afterwards returns that final
 * path.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using SelmeTro.Common;

namespace GallaRex
{
    /// <summary>
    /// 选择旧版本文件转换后的播放方案文件(.plym)的保存路径
    /// </summary>
    public partial class Form_ChooseFilePath : DevComponents.DotNetBar.Office2007Form
    {
        #region 字段

        /// <summary>
        /// 转换后的格式: 当前版本的播放方案文件
        /// </summary>
        private const string PLAYFILE_EXTENSION = ".plym";

        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public Form_ChooseFilePath()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 转换后文件的完整路径(以OK关闭后总带有 .plym 扩展名)
        /// </summary>
        public string FileName
        {
            // Untrimmed until the OK handler writes the checked, trimmed path back.
            get { return this.textBox_FilePath.Text; }
        }

        #endregion

        #region 事件处理

        private void Form_ChooseFilePath_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
            MultiLanguageUtils.ReadLanguageResource(CustomMessageBox.LangFileName, this.Name + "_Info", ref this._langTable);
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            // Rebuilt on each click from the language table, giving for example
            // "播放方案(*.plym)|*.plym".
            this.saveFileDialog_Path.Filter = this._langTable.GetLangText("PlayProgramFile", "播放方案") + "(*" + PLAYFILE_EXTENSION + ")|*" + PLAYFILE_EXTENSION;
            if (this.saveFileDialog_Path.ShowDialog(this) == DialogResult.OK)
            {
                this.textBox_FilePath.Text = this.saveFileDialog_Path.FileName;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            string path = this.textBox_FilePath.Text.Trim();
            // An empty string is turned into an empty directory here and never passed to
            // GetDirectoryName.
            string dir = path.Length == 0 ? "" : Path.GetDirectoryName(path);
            // Refused examples: "report" (no folder), "D:\out\" or "D:\out\.plym" (no file name),
            // or any path whose folder does not exist; "D:\out\a" passes when D:\out exists.
            if (Path.GetFileNameWithoutExtension(path).Length == 0 || string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("InvalidPath", "请选择有效的保存路径!"));
                return;
            }
            // Case-insensitive: "a.PLYM" is kept as it is, "a" becomes "a.plym", and "a.txt"
            // becomes "a.txt.plym".
            if (!string.Equals(Path.GetExtension(path), PLAYFILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
            {
                path += PLAYFILE_EXTENSION;
            }
            // Writing back makes FileName return the normalized path.
            this.textBox_FilePath.Text = path;
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
