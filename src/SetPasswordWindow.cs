/*
 * Dialog that asks for the unlock password twice and closes with OK only when both entries match.
 * Load first applies the language file to the controls and then reads the text table used for the
 * mismatch message. The Password setter fills both boxes, so a preset value already passes the
 * check. After ShowDialog returns OK, the getter gives the new password. Cancel and Esc close the
 * dialog without any check, because of the designer's DialogResult and CancelButton settings.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using SelmeTro.Common;

namespace GallaRex
{
    /// <summary>
    /// 设置锁定后的解锁密码: 密码须输入两次且一致
    /// </summary>
    public partial class SetPasswordWindow : DevComponents.DotNetBar.Office2007Form
    {
        #region 字段

        /// <summary>
        /// Filled in Load from the section this.Name + "_Info"; button_OK_Click uses it only for
        /// the mismatch message.
        /// </summary>
        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public SetPasswordWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 解锁密码: 赋值时填入两个输入框, 以OK关闭后为新密码
        /// </summary>
        public string Password
        {
            get { return this.textBox_Password.Text; }
            set
            {
                // Both boxes get the value, so reopening with a preset password passes the match
                // check unchanged.
                this.textBox_Password.Text = value;
                this.textBox_Confirm.Text = value;
            }
        }

        #endregion

        #region 事件处理

        private void SetPasswordWindow_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
            MultiLanguageUtils.ReadLanguageResource(CustomMessageBox.LangFileName, this.Name + "_Info", ref this._langTable);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Ordinal string comparison; two empty boxes are equal, so an empty password is
            // accepted.
            if (this.textBox_Password.Text != this.textBox_Confirm.Text)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("PasswordNotSame", "两次输入的密码不一致，请重新输入!"));
                // Only the confirm box is cleared. DialogResult stays unset, so the dialog remains
                // open for another try.
                this.textBox_Confirm.Text = "";
                this.textBox_Confirm.Focus();
                return;
            }
            // button_OK has no DialogResult of its own, so this line is the only way the form
            // returns OK; Enter reaches it through AcceptButton.
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
