/*
 * Collects a backup location, a folder name to create under it and a RenamePrex, and closes with
 * OK only when all three pass their checks. Load applies the language file to the controls and
 * reads this form's text table into _langTable, which the OK handler uses for its messages, so
 * Load runs before the user can press OK. Browse starts the folder dialog at the typed path when
 * that path exists and writes the chosen folder back to the text box. After OK the caller reads
 * the three properties, each of which returns the trimmed text box contents.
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
    /// 备份播放方案: 选择备份位置、备份文件夹名和重名媒体的前缀
    /// </summary>
    public partial class Form_ChooseBackupFolder : DevComponents.DotNetBar.Office2007Form
    {
        #region 字段

        /// <summary>
        /// Texts for this form's messages, read in Load from the section named after this form plus
        /// "_Info".
        /// </summary>
        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public Form_ChooseBackupFolder()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 备份位置(已存在的目录)
        /// </summary>
        public string BackupPath
        {
            // Trimmed, so "  D:\Backup  " is returned as "D:\Backup", which is also the exact
            // value the OK handler tests.
            get { return this.textBox_BackupPath.Text.Trim(); }
        }

        /// <summary>
        /// 在备份位置下新建或清空的文件夹名
        /// </summary>
        public string BackupFolder
        {
            get { return this.textBox_BackupFolder.Text.Trim(); }
        }

        /// <summary>
        /// 媒体文件重名时加在文件名前的前缀(不为空)
        /// </summary>
        public string RenamePrex
        {
            // A prefix of only spaces trims to empty, which the OK handler refuses.
            get { return this.textBox_RenamePrex.Text.Trim(); }
        }

        #endregion

        #region 事件处理

        private void Form_ChooseBackupFolder_Load(object sender, EventArgs e)
        {
            // Control texts are applied first; the message table is then read separately because
            // messages are not control texts.
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
            MultiLanguageUtils.ReadLanguageResource(CustomMessageBox.LangFileName, this.Name + "_Info", ref this._langTable);
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            // Only an existing path seeds the dialog; otherwise it opens at its own last or
            // default selection.
            if (Directory.Exists(this.BackupPath))
            {
                this.folderBrowserDialog_Path.SelectedPath = this.BackupPath;
            }
            if (this.folderBrowserDialog_Path.ShowDialog(this) == DialogResult.OK)
            {
                // Cancelling the dialog leaves the typed text unchanged.
                this.textBox_BackupPath.Text = this.folderBrowserDialog_Path.SelectedPath;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // The folder name becomes one folder under the path, so it may hold no path characters.
            if (!Directory.Exists(this.BackupPath))
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("InvalidPath", "备份位置不存在，请重新选择!"));
                return;
            }
            // For example "Backup 1" passes, while "", "a\b" and "x:y" are refused, so the new
            // folder always lies directly under BackupPath.
            if (this.BackupFolder.Length == 0 || this.BackupFolder.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                || this.BackupFolder.IndexOfAny(new char[] { '\\', '/' }) >= 0)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("InvalidFolder", "请输入有效的文件夹名称!"));
                return;
            }
            if (this.RenamePrex.Length == 0)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("EmptyRenamePrex", "请输入重名文件的前缀!"));
                return;
            }
            // Setting DialogResult closes the modal dialog with OK; every earlier return leaves it
            // open so the user can correct the input.
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
