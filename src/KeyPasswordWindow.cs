/*
 * Unlock dialog for a locked keyboard. The password box is read-only, so text only arrives through
 * the Hook_Key* methods that the owner forwards key events to. KeyPress appends printable
 * characters and KeyDown handles Backspace. KeyUp runs the check on Enter or hides the window on
 * Esc. ShowForm must be used to show it, because it clears the input and loads _langTable, which
 * CheckPassword reads for its error text.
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
    /// 锁定状态下的解锁密码窗口. 键盘被钩子锁住, 按键由主窗口经 Hook_Key* 转给本窗口:
    /// 字符键输入密码, Backspace 删除, Enter 确认, Esc 关闭. 密码与 Password 中任一个相同时
    /// 关闭窗口并发出 UnLockEvent.
    /// </summary>
    public partial class KeyPasswordWindow : DevComponents.DotNetBar.Office2007Form
    {
        #region 字段

        /// <summary>
        /// Starts empty, so until Password is set no input can unlock.
        /// </summary>
        private string[] _password = new string[0];
        private Hashtable _langTable;

        #endregion

        #region 事件

        /// <summary>
        /// 输入了正确的密码
        /// </summary>
        public event EventHandler UnLockEvent;

        #endregion

        #region 构造函数

        public KeyPasswordWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 可以解锁的密码(空密码等同空字符串)
        /// </summary>
        public string[] Password
        {
            set { this._password = value ?? new string[0]; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 清空输入并显示窗口
        /// </summary>
        public void ShowForm()
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
            MultiLanguageUtils.ReadLanguageResource(CustomMessageBox.LangFileName, this.Name + "_Info", ref this._langTable);
            this.textBox_Password.Text = "";
            this.label_Error.Text = "";
            this.Show();
            this.Activate();
        }

        public void Hook_KeyDown(KeyEventArgs e)
        {
            string text = this.textBox_Password.Text;
            // Backspace on an empty box is ignored, so Substring never gets a negative length.
            if (e.KeyCode == Keys.Back && text.Length > 0)
            {
                this.textBox_Password.Text = text.Substring(0, text.Length - 1);
            }
        }

        public void Hook_KeyPress(KeyPressEventArgs e)
        {
            // Control characters such as Enter, Esc and Backspace are skipped here and handled in
            // KeyDown and KeyUp instead.
            if (!char.IsControl(e.KeyChar))
            {
                this.textBox_Password.Text += e.KeyChar;
            }
        }

        public void Hook_KeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.CheckPassword();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Hide();
            }
        }

        #endregion

        #region 内部方法

        private void CheckPassword()
        {
            string input = this.textBox_Password.Text;
            foreach (string password in this._password)
            {
                // A null entry matches an empty input; the first match hides the window, raises
                // UnLockEvent and stops the search.
                if ((password ?? "") == input)
                {
                    this.Hide();
                    if (this.UnLockEvent != null)
                    {
                        this.UnLockEvent(this, EventArgs.Empty);
                    }
                    return;
                }
            }
            // When nothing matches, the input is cleared so the next attempt starts fresh, while
            // the error message stays visible.
            this.label_Error.Text = this._langTable.GetLangText("PasswordError", "密码错误，请重新输入!");
            this.textBox_Password.Text = "";
        }

        #endregion

        #region 事件处理

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.CheckPassword();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        #endregion
    }
}
