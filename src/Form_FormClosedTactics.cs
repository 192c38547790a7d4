/*
 * Lets the user choose what happens when the play window is closed: capture the desktop instead,
 * or keep the last frame and wait for the window. The caller sets and reads IsCaptureDesk around
 * ShowDialog.
 */
using System;
using System.Windows.Forms;
using Nova.Resource.Language;
using Nova.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 播放窗口关闭(截图超时)时的策略: 改为截取桌面, 或等待播放窗口
    /// </summary>
    public partial class Form_FormClosedTactics : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        public Form_FormClosedTactics()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// true: 播放窗口截图超时后截取桌面; false: 一直等待播放窗口
        /// </summary>
        public bool IsCaptureDesk
        {
            get { return this.radioButton_CaptureDesk.Checked; }
            set
            {
                // Both buttons are set so that false checks WaitWindow instead of leaving neither
                // checked.
                this.radioButton_CaptureDesk.Checked = value;
                this.radioButton_WaitWindow.Checked = !value;
            }
        }

        #endregion

        #region 事件处理

        private void Form_FormClosedTactics_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
        }

        #endregion
    }
}
