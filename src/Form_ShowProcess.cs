/*
 * Window that only shows a progress message: ProcessInfo reads and writes the label text directly,
 * and the caller closes the window by setting DialogResult.
 */
using System.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 处理过程中显示进度信息的窗口; 调用者设置 DialogResult 关闭它
    /// </summary>
    public partial class Form_ShowProcess : Form
    {
        public Form_ShowProcess()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 显示的进度信息
        /// </summary>
        public string ProcessInfo
        {
            get { return this.label_ProcessInfo.Text; }
            set { this.label_ProcessInfo.Text = value; }
        }

        #endregion
    }
}
