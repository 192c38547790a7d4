/*
 * A small topmost notice window whose text and screen position are set by the caller. When it
 * closes, by its button or any other way, it calls an optional handler.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Resource.Language;

namespace GallaRex
{
    /// <summary>
    /// 窗体显示类
    /// </summary>
    public partial class Form_Notify : Office2007Form
    {
        #region 属性
        /// <summary>
        /// 自定义通知文本
        /// </summary>
        public string NotifyText { set { label_Notify_Text.Text = value; } }

        public System.Drawing.Point FormPos
        {
            get
            {
                return _FormPos;
            }

            set
            {
                // The value is kept so that Load can apply it again once the form is shown.
                _FormPos = value;
                Left = value.X;
                Top = value.Y;
            }
        }
        #endregion


        public Form_Notify()
        {
            InitializeComponent();
        }

        private void Form_Notify_Load(object sender, EventArgs e)
        {
            // Applied again here because a position set before Show may be replaced when the
            // window is first placed.
            Left = _FormPos.X;
            Top = _FormPos.Y;

            //更新语言.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Calls Close explicitly so the form also closes when it was shown with Show rather
            // than ShowDialog.
            Close();
        }

        private void Form_Notify_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (NotifyFormClosed != null)
            {
                // Handlers receive a null sender and null arguments, so they must not read either.
                NotifyFormClosed(null, null);
            }
        }

        #region 自定义变量

        public FormClosedEventHandler NotifyFormClosed;

        /// <summary>
        /// 窗体位置
        /// </summary>
        private System.Drawing.Point _FormPos = new System.Drawing.Point(0, 0);
        #endregion


    }
}
