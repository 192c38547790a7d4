/*
 * Lets the user pick a file only from one fixed directory instead of browsing. The caller sets
 * SpecificDir and FileExtension before the form loads. Load lists the base names of the matching
 * files, and OK rebuilds the full path from the directory, the selected name and the extension
 * into SelectFileName. Double-clicking an item does the same as OK.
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
    /// 只从指定目录打开文件: 列出目录中扩展名相符的文件, 选中一个后返回其完整路径
    /// </summary>
    public partial class Form_OpenFileInSpecificDir : DevComponents.DotNetBar.Office2007Form
    {
        #region 字段

        private string _specificDir = "";
        private string _extension = "";
        /// <summary>
        /// Stays empty unless OK succeeds with an item selected.
        /// </summary>
        private string _selectFileName = "";
        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public Form_OpenFileInSpecificDir()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// Read only in Load, so a value set after the form has loaded does not change the list.
        /// </summary>
        public string SpecificDir
        {
            set { this._specificDir = value; }
            get { return this._specificDir; }
        }

        /// <summary>
        /// 带点的扩展名, 如 ".plym"
        /// </summary>
        public string FileExtension
        {
            set { this._extension = value; }
            get { return this._extension; }
        }

        /// <summary>
        /// 选中文件的完整路径(以OK关闭后有效)
        /// </summary>
        public string SelectFileName
        {
            get { return this._selectFileName; }
        }

        #endregion

        #region 事件处理

        private void Form_OpenFileInSpecificDir_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
            MultiLanguageUtils.ReadLanguageResource(CustomMessageBox.LangFileName, this.Name + "_Info", ref this._langTable);

            // Only files with exactly this extension are listed (the search pattern "*.ext" also
            // matches longer extensions such as ".plymx").
            this.listBox_Files.Items.Clear();
            // A missing directory leaves the list empty instead of throwing, and OK then only
            // shows the selection warning.
            if (Directory.Exists(this._specificDir))
            {
                foreach (string file in Directory.GetFiles(this._specificDir, "*" + this._extension))
                {
                    // The comparison ignores case, so "A.PLYM" is listed when the extension is
                    // ".plym".
                    if (string.Equals(Path.GetExtension(file), this._extension, StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the base name is shown; OK adds the extension back, which works
                        // because every listed file has exactly that extension.
                        this.listBox_Files.Items.Add(Path.GetFileNameWithoutExtension(file));
                    }
                }
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (this.listBox_Files.SelectedItem == null)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("SelectFile", "请选择要打开的文件!"));
                return;
            }
            // With directory "D:\Plans", item "Show1" and extension ".plym", this gives
            // "D:\Plans\Show1.plym".
            this._selectFileName = this._specificDir + "\\" + this.listBox_Files.SelectedItem + this._extension;
            this.DialogResult = DialogResult.OK;
        }

        private void listBox_Files_DoubleClick(object sender, EventArgs e)
        {
            // Without a selection a double-click does nothing, so it never brings up the warning
            // that OK would show.
            if (this.listBox_Files.SelectedItem != null)
            {
                this.button_OK_Click(sender, e);
            }
        }

        #endregion
    }
}
