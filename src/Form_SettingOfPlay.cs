/*
 * Hosts the log and play settings controls together with OK and Cancel buttons. The caller fills
 * and reads the settings through the two exposed controls and decides from DialogResult whether to
 * keep them; on load the form itself only applies the language text.
 */
using System;
using System.Windows.Forms;
using Nova.Resource.Language;
using Nova.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 播放设置: 日志天数和播放参数. 调用者经两个控件读写设置; 确定和取消只设置 DialogResult.
    /// </summary>
    public partial class Form_SettingOfPlay : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        public Form_SettingOfPlay()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        /// <summary>
        /// Returns the hosted control itself, so values the caller sets on it appear in the dialog.
        /// </summary>
        public UC_PlaySetting_Log LogSettingUC
        {
            get { return this.uC_PlaySetting_Log; }
        }

        public UC_PlaySetting_Play PlaySettingUC
        {
            get { return this.uC_PlaySetting_Play; }
        }

        #endregion

        #region 事件处理

        private void Form_SettingOfPlay_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
        }

        #endregion
    }
}
