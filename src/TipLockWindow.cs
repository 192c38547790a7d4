/*
 * Confirmation dialog shown before locking. Its buttons carry OK and Cancel as DialogResult, so
 * ShowDialog returns the choice without code here. Load only applies the language file.
 */
using System;
using System.Windows.Forms;
using Nova.Resource.Language;
using Nova.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 锁定前的提示: 锁定后键盘和鼠标被锁住, 按ESC输入密码解锁. 确定则锁定.
    /// </summary>
    public partial class TipLockWindow : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        public TipLockWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region 事件处理

        private void TipLockWindow_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
        }

        #endregion
    }
}
