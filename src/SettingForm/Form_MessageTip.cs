/*
 * Tip dialog that shows a message supplied by the caller and lets the user opt out of seeing it
 * again. The caller sets Message and IsShowTipNext before showing it and reads IsShowTipNext
 * afterwards.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using Nova.Resource.Language;

namespace GallaRex.SettingForm
{
    public partial class Form_MessageTip : Office2007Form
    {
        private string _message = "";

        private bool _bShowTipNext = true;

        /// <summary>
        /// 消息提示内容
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        /// <summary>
        /// 是否下次依旧弹出提示窗口
        /// </summary>
        public bool IsShowTipNext
        {
            get
            {
                return _bShowTipNext;
            }
            set
            {
                _bShowTipNext = value;
            }
        }

        public Form_MessageTip()
        {
            InitializeComponent();
        }


        private void button1_Click(object sender, EventArgs e)
        {
            // The box means do not show again, so its state is inverted. Only the OK button stores
            // it; closing any other way leaves IsShowTipNext unchanged.
            _bShowTipNext = !checkBox_IsShowNextTime.Checked;
        }

        private void Form_MessageTip_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath,this);
            checkBox_IsShowNextTime.Checked = !_bShowTipNext;
            // Set after UpdateLanguage, so the caller's message replaces the designer or language
            // text, even when the message is empty.
            label_tip.Text = _message;
        }
    }
}
