/*
 * Keeps the remote-screen management window alive across user closes and records its position in
 * the shared settings. OpenBackForm restores the window and brings it to the front. While
 * IsHideWhenUserClose stays true, every user-initiated close becomes a hide. Closes for other
 * reasons always pass through. Clearing the flag before a user close lets that close go ahead, so
 * the form is really closed.
 */
using System;
using System.Windows.Forms;
using Nova.Resource.Language;

namespace SelmeTro.UI
{
    /// <summary>
    /// 远程屏幕管理窗口: 与主窗口并存的非模态窗口, 用户关闭时只隐藏(IsHideWhenUserClose),
    /// 位置保存在系统设置中, 由 OpenBackForm 打开.
    /// </summary>
    public partial class Form_RemoteScreenManage : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        public Form_RemoteScreenManage()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// true(默认): 用户关闭窗口时只隐藏, 下次打开时还在; false: 真正关闭(程序退出时)
        /// </summary>
        public bool IsHideWhenUserClose { get; set; } = true;

        #endregion

        #region 公共方法

        public void UpdateLanguage(string langFileName)
        {
            MultiLanguageUtils.UpdateLanguage(langFileName, this);
        }

        /// <summary>
        /// 打开管理窗口: 还原并显示在最前
        /// </summary>
        public void OpenBackForm()
        {
            // A minimized form is first restored to its normal state, so it comes back at its
            // normal size and place before it is shown and activated.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.Show();
            this.Activate();
        }

        #endregion

        #region 事件处理

        private void Form_RemoteScreenManage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.IsHideWhenUserClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void Form_RemoteScreenManage_LocationChanged(object sender, EventArgs e)
        {
            // The position is kept only while the window is shown normally.
            if (this.Visible && this.WindowState == FormWindowState.Normal && GallaRex.SysConfig.sysData != null)
            {
                // The valid flag is set together with the point. SaveInfo runs on every move
                // event, so dragging the window saves the settings many times.
                GallaRex.SysConfig.sysData.ScreenManageFormLocation = this.Location;
                GallaRex.SysConfig.sysData.IsScreenManageFormLocValid = true;
                GallaRex.SysConfig.SaveInfo();
            }
        }

        #endregion
    }
}
