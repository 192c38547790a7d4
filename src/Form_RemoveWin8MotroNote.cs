/*
 * Shows a fixed note about starting automatically on Windows 8/10. Its text is translated from a
 * language file chosen by the constructor argument, not from the shared language file that the
 * other dialogs use.
 */
using System;
using System.Windows.Forms;
using Nova.Resource.Language;

namespace GallaRex
{
    /// <summary>
    /// Windows 8/10 开机自启动提示: 系统开机先进入开始屏幕(Metro), 软件在进入桌面后才启动
    /// </summary>
    public partial class Form_RemoveWin8MotroNote : DevComponents.DotNetBar.Office2007Form
    {
        #region 字段

        private readonly string _langFilePath;

        #endregion

        #region 构造函数

        /// <param name="lang">界面语言(如 "en-US"), 决定所用的语言文件</param>
        public Form_RemoveWin8MotroNote(string lang)
        {
            InitializeComponent();
            // "en-US" selects GallaRex.en-US.resources inside SysConfigData.LANG_PATH.
            this._langFilePath = SysConfigData.LANG_PATH + "\\GallaRex." + lang + ".resources";
        }

        #endregion

        #region 事件处理

        private void Form_RemoveWin8MotroNote_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(this._langFilePath, this);
        }

        #endregion
    }
}
