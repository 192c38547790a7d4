/*
 * Collects the settings for exporting a play program to a removable disk: the drive, a folder
 * name, a prefix for media with clashing names, and the MAC addresses of computers allowed to play
 * it. On load it translates the form, reads the message table used by the validation prompts and
 * lists ready removable drives. The caller reads DiskName, DiskFolder, RenamePrex and MACList
 * after ShowDialog returns OK. button_OK_Click sets that result only when every field passes
 * validation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using SelmeTro.Common;

namespace GallaRex
{
    /// <summary>
    /// 导出播放方案至U盘: 选择U盘、文件夹名、重名媒体的前缀和允许播放的电脑的MAC地址
    /// </summary>
    public partial class Form_ExportToUDisk : DevComponents.DotNetBar.Office2007Form
    {
        #region 字段

        /// <summary>
        /// Holds the section named after the form plus "_Info", read in the Load handler; the click
        /// handlers take their prompt texts from it.
        /// </summary>
        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public Form_ExportToUDisk()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// U盘的根目录, 不带结尾的分隔符(如 "E:")
        /// </summary>
        public string DiskName
        {
            // Drive names end with a separator, so "E:\" becomes "E:". With no drive listed the
            // text is empty, which button_OK_Click reports as no U-disk.
            get { return this.comboBox_Disk.Text.TrimEnd('\\', '/'); }
        }

        /// <summary>
        /// U盘中新建或清空的文件夹名
        /// </summary>
        public string DiskFolder
        {
            get { return this.textBox_DiskFolder.Text.Trim(); }
        }

        /// <summary>
        /// 媒体文件重名时加在文件名前的前缀(不为空)
        /// </summary>
        public string RenamePrex
        {
            get { return this.textBox_RenamePrex.Text.Trim(); }
        }

        /// <summary>
        /// 允许播放导出内容的电脑的MAC地址(如 "0A-1B-2C-3D-4E-5F")
        /// </summary>
        public List<string> MACList
        {
            get
            {
                // A new list is built on each read, so changing it leaves the list box untouched.
                List<string> macList = new List<string>();
                foreach (object mac in this.listBox_Mac.Items)
                {
                    macList.Add((string)mac);
                }
                return macList;
            }
        }

        #endregion

        #region 事件处理

        private void Form_ExportToUDisk_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
            MultiLanguageUtils.ReadLanguageResource(CustomMessageBox.LangFileName, this.Name + "_Info", ref this._langTable);

            this.comboBox_Disk.Items.Clear();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // Drives that are not ready are left out, so the list can stay empty and no item
                // is selected.
                if (drive.DriveType == DriveType.Removable && drive.IsReady)
                {
                    this.comboBox_Disk.Items.Add(drive.Name);
                }
            }
            if (this.comboBox_Disk.Items.Count > 0)
            {
                this.comboBox_Disk.SelectedIndex = 0;
            }
        }

        private void button_AddMac_Click(object sender, EventArgs e)
        {
            using (Form_AddMac addMacFrm = new Form_AddMac())
            {
                addMacFrm.Font = this.Font;
                if (addMacFrm.ShowDialog(this) == DialogResult.OK)
                {
                    // Addresses are kept upper-case, the form the U-disk check compares with.
                    string mac = addMacFrm.MacAddr.ToUpper();
                    // Contains compares the upper-cased text, so an address typed in lower case
                    // matches an existing upper-case entry.
                    if (this.listBox_Mac.Items.Contains(mac))
                    {
                        CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("MacExisted", "该MAC地址已在列表中!"));
                        return;
                    }
                    this.listBox_Mac.Items.Add(mac);
                }
            }
        }

        private void button_DeleteMac_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the click then does nothing.
            if (this.listBox_Mac.SelectedIndex >= 0)
            {
                this.listBox_Mac.Items.RemoveAt(this.listBox_Mac.SelectedIndex);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure. The dialog stays open because
        /// button_OK has no preset DialogResult. The folder must be a single name, so empty text,
        /// invalid file-name characters or any path separator are rejected.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            if (this.DiskName.Length == 0)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("NoUDisk", "请插入并选择U盘!"));
                return;
            }
            if (this.DiskFolder.Length == 0 || this.DiskFolder.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                || this.DiskFolder.IndexOfAny(new char[] { '\\', '/' }) >= 0)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("InvalidFolder", "请输入有效的文件夹名称!"));
                return;
            }
            if (this.RenamePrex.Length == 0)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("EmptyRenamePrex", "请输入重名文件的前缀!"));
                return;
            }
            // Without a MAC address the exported program would play on no computer.
            if (this.listBox_Mac.Items.Count == 0)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("EmptyMacList", "请添加允许播放的电脑的MAC地址!"));
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
