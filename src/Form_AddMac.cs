/*
 * Collects a MAC address as six two-character groups in a dialog. When a group box reports it is
 * full, focus jumps to the next box. The add button closes the dialog only when every group has at
 * least two characters, after which the caller reads the joined address from MacAddr. Localized
 * texts are read into a table on Load, and the add handler uses that table for its warning.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SelmeTro.Common;
using Nova.Resource.Language;
using Nova.Windows.Forms;

namespace GallaRex
{
    public partial class Form_AddMac : Office2007Form
    {
        #region 属性
        public string MacAddr
        {
            get
            {
                // Joins the groups with "-" in box order, so "00", "1A", "2B", "3C", "4D" and "5E"
                // give "00-1A-2B-3C-4D-5E"; the text is taken as typed.
                return textBox_Part1.Text + "-" + textBox_Part2.Text + "-" + textBox_Part3.Text + "-" + textBox_Part4.Text + "-" + textBox_Part5.Text + "-" + textBox_Part6.Text;
            }
        }
        #endregion

        public Form_AddMac()
        {
            InitializeComponent();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (textBox_Part1.Text.Length < 2 || textBox_Part2.Text.Length < 2 || textBox_Part3.Text.Length < 2 || textBox_Part4.Text.Length < 2 || textBox_Part5.Text.Length < 2 || textBox_Part6.Text.Length < 2)
            {
                // Looks up the key "InvalidMac" in _lanTable and falls back to the Chinese text;
                // returning without a DialogResult keeps the dialog open.
                CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(_lanTable, "InvalidMac", "Mac地址不完整，请重新输入!"));
                return;
            }
            // Setting DialogResult closes a modal dialog; cancel needs no handler because
            // button_Cancel already carries DialogResult.Cancel.
            DialogResult = DialogResult.OK;
        }

        #region 自定义变量
        private System.Collections.Hashtable _lanTable;
        #endregion

        #region 窗体处理函数
        private void Form_AddMac_Load(object sender, EventArgs e)
        {
            //更新语言.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);

            //读取数据.
            MultiLanguageUtils.ReadLanguageResource(FormMain.LangFilePath, Name, ref _lanTable);

            #region 注册自定义textbox事件
            // Only boxes one to five advance focus; the sixth box is the last group.
            textBox_Part1.MaxCountEvent += new EventHandler(textBox_Part_MaxCountEvent);
            textBox_Part2.MaxCountEvent += new EventHandler(textBox_Part_MaxCountEvent);
            textBox_Part3.MaxCountEvent += new EventHandler(textBox_Part_MaxCountEvent);
            textBox_Part4.MaxCountEvent += new EventHandler(textBox_Part_MaxCountEvent);
            textBox_Part5.MaxCountEvent += new EventHandler(textBox_Part_MaxCountEvent);
            #endregion
        }

        private void textBox_Part_MaxCountEvent(object sender, EventArgs e)
        {
            SelectNextTextBox(sender);
        }
        #endregion

        #region 自定义函数
        private void SelectNextTextBox(object sender)
        {
            if (sender is CharCountTextBox)
            {
                Control parent = ((CharCountTextBox)sender).Parent;
                // Steps forward in tab order from the focused box, counting tab stops only and
                // wrapping; with tab indices 1 to 6 this reaches the next group.
                parent.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }
        #endregion

    }
}
