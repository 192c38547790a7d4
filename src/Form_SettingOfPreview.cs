/*
 * Dialog that hosts a single UC_PlaySetting_Media control with OK and Cancel buttons. The caller
 * reads or sets its values through MediaSettingUC, and Load applies the current language texts.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using Nova.Resource.Language;

namespace GallaRex
{
    public partial class Form_SettingOfPreview : DevComponents.DotNetBar.Office2007Form
    {
        public UC_PlaySetting_Media MediaSettingUC
        {
            get { return uC_PlaySetting_preview; }
        }

        public Form_SettingOfPreview()
        {
            InitializeComponent();
        }

        private void Form_SettingOfPreview_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }
    }
}
