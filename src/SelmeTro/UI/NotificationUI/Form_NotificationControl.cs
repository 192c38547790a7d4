/*
 * Hosts the notification user control in a tool window that only hides on a user close, so the
 * per-screen players held by that control stay alive while the window is closed. NotifyPlayerlist
 * returns the control's own list rather than a copy, so callers see the same players that the
 * control indexes by screen. Moves made while the form is visible and in the normal state are
 * written to the shared settings and saved at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GallaRex;
using Nova.Resource.Language;
using SelmeTro.Player;

namespace SelmeTro.UI.NotificationUI
{
    /// <summary>
    /// 通知控制窗口: 与主窗口并存的非模态窗口. 用户关闭时只隐藏; 位置保存在系统设置中.
    /// </summary>
    public partial class Form_NotificationControl : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        public Form_NotificationControl()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        public UC_NotificationControl NotificationControlUC
        {
            get { return this.uC_NotificationControl; }
        }

        /// <summary>
        /// 各显示屏的通知播放器(序号同显示屏)
        /// </summary>
        public List<NotificationPlayer> NotifyPlayerlist
        {
            get { return this.uC_NotificationControl.NotifyPlayerlist; }
        }

        #endregion

        #region 公共方法

        public void UpdateLanguage(string langFileName)
        {
            // After the form's own entries are applied, the control relabels itself and reloads
            // the message table that its Play checks use.
            MultiLanguageUtils.UpdateLanguage(langFileName, this.Name, this, new List<Control> { this.uC_NotificationControl });
            this.uC_NotificationControl.UpdateLanguage(langFileName);
        }

        #endregion

        #region 事件处理

        private void Form_NotificationControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void Form_NotificationControl_LocationChanged(object sender, EventArgs e)
        {
            if (this.Visible && this.WindowState == FormWindowState.Normal && SysConfig.sysData != null)
            {
                SysConfig.sysData.NotificationFormLocation = this.Location;
                SysConfig.sysData.IsNotificationFormLocationValid = true;
                SysConfig.SaveInfo();
            }
        }

        #endregion
    }
}
