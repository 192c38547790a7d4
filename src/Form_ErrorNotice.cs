/*
 * Shows a program error with the software name and version, the exception text and the addresses
 * that should receive the report. The caller sets the properties, passes a language table to
 * LoadLanguageResource, then shows the form. The Load handler builds the labels and picks
 * Abort/Ignore or a single OK button from bAlert.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SelmeTro.Common;

namespace GallaRex
{
    /// <summary>
    /// 程序异常提示: 显示软件名称、版本、异常信息和接收错误报告的邮箱.
    /// 警告(bAlert)时可选择退出(Abort)或继续运行(Ignore); 提示时只有确定(OK).
    /// </summary>
    public partial class Form_ErrorNotice : Form
    {
        #region 字段

        /// <summary>
        /// RecipientEmailList returns this same instance, not a copy, so callers add addresses to
        /// it directly; readonly keeps the reference fixed.
        /// </summary>
        private readonly List<string> _recipientEmailList = new List<string>();
        /// <summary>
        /// Set only by LoadLanguageResource and read by the Load handler, so that method must run
        /// before the form is shown or the handler passes a null table to GetLangText.
        /// </summary>
        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public Form_ErrorNotice()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        public string SoftwareName { get; set; }

        public string SoftVersion { get; set; }

        public string ExceptionMsg
        {
            get { return this.textBox_Exception.Text; }
            set { this.textBox_Exception.Text = value; }
        }

        /// <summary>
        /// 接收错误报告的邮箱
        /// </summary>
        public List<string> RecipientEmailList
        {
            get { return this._recipientEmailList; }
        }

        /// <summary>
        /// true: 警告, 可退出或继续; false: 提示, 只能确定
        /// </summary>
        public bool bAlert { get; set; }

        #endregion

        #region 公共方法

        /// <summary>
        /// 使用语言表(键为控件名, 及信息 "Notice"、"Alert"、"SendTo")翻译窗口
        /// </summary>
        public void LoadLanguageResource(Hashtable langTable)
        {
            this._langTable = langTable;
            this.Text = langTable.GetLangText(this.Name, this.Text);
            // Only direct children of the form are visited, so controls inside a container keep
            // their designer text.
            foreach (Control ctrl in this.Controls)
            {
                ctrl.Text = langTable.GetLangText(ctrl.Name, ctrl.Text);
            }
        }

        #endregion

        #region 事件处理

        private void Form_ErrorNotice_Load(object sender, EventArgs e)
        {
            this.label_Software.Text = this.SoftwareName + " " + this.SoftVersion;
            this.label_Notice.Text = this.bAlert
                ? this._langTable.GetLangText("Alert", "程序运行出错! 可以退出程序, 或忽略该错误继续运行.")
                : this._langTable.GetLangText("Notice", "程序运行出错!");
            this.label_Recipient.Text = this._langTable.GetLangText("SendTo", "请将错误信息发送至:") + " "
                + string.Join("; ", this._recipientEmailList.ToArray());
            // With bAlert true, for example, the notice uses key "Alert", Abort and Ignore show,
            // OK hides and Enter presses Ignore, so the default keeps the program running.
            this.button_Abort.Visible = this.bAlert;
            this.button_Ignore.Visible = this.bAlert;
            this.button_OK.Visible = !this.bAlert;
            this.AcceptButton = this.bAlert ? this.button_Ignore : this.button_OK;
        }

        #endregion
    }
}
