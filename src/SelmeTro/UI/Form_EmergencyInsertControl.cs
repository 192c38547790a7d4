/*
 * Hosts the emergency-insert user control in a tool window that survives user closes. A user close
 * only hides the form, so the same instance and its control's state come back when it is shown
 * again. Each move made while the form is visible and in the normal state is written to the shared
 * system settings and saved at once. UpdateLanguage relabels the form, then hands the same
 * language file to the hosted control.
 */
using System;
using System.Windows.Forms;
using GallaRex;

namespace SelmeTro.UI
{
    /// <summary>
    /// 紧急插播控制窗口: 与主窗口并存的非模态窗口. 用户关闭时只隐藏; 位置保存在系统设置中.
    /// </summary>
    public partial class Form_EmergencyInsertControl : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        public Form_EmergencyInsertControl()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        public UC_AllEmergencyControl AllEmergencyControlUC
        {
            get { return this.uC_AllEmergencyControl; }
        }

        #endregion

        #region 公共方法

        public void UpdateLanguage(string langFileName)
        {
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(langFileName, this.Name, this,
                new System.Collections.Generic.List<Control> { this.uC_AllEmergencyControl });
            this.uC_AllEmergencyControl.UpdateLanguage(langFileName);
        }

        #endregion

        #region 事件处理

        private void Form_EmergencyInsertControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are cancelled. Closes for any other reason pass through,
            // so the form can still be closed and disposed when the application shuts down.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void Form_EmergencyInsertControl_LocationChanged(object sender, EventArgs e)
        {
            if (this.Visible && this.WindowState == FormWindowState.Normal && SysConfig.sysData != null)
            {
                SysConfig.sysData.EmergencyFormLocation = this.Location;
                SysConfig.sysData.IsEmergencyFormLocationValid = true;
                SysConfig.SaveInfo();
            }
        }

        #endregion
    }
}
