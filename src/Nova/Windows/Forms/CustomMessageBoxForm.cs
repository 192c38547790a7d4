/*
 * Lays out and runs the dialog that CustomMessageBox shows. Callers must call SetMessage first and
 * SetButtons second. SetButtons records in _shownButtons which of the three designer buttons are
 * shown, sets the Enter and Esc buttons, and then sizes the form around the text already set.
 * OnFormClosing checks the same list, so closing from the title bar or with Alt+F4 still yields
 * the result of one of the shown buttons.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SelmeTro.Common;

namespace Nova.Windows.Forms
{
    /// <summary>
    /// CustomMessageBox 显示的窗口
    /// </summary>
    internal partial class CustomMessageBoxForm : Form
    {
        #region 常量

        /// <summary>
        /// Text wider than this many pixels wraps onto further lines when LayoutMessage measures
        /// it.
        /// </summary>
        private const int MAX_TEXT_WIDTH = 420;

        #endregion

        #region 字段

        /// <summary>
        /// Buttons in the order SetButton made them visible, which is also their left-to-right
        /// order; each SetButtons call appends, so it is called once per form.
        /// </summary>
        private readonly System.Collections.Generic.List<Button> _shownButtons = new System.Collections.Generic.List<Button>();

        #endregion

        public CustomMessageBoxForm()
        {
            InitializeComponent();
        }

        #region 功能函数

        /// <summary>
        /// 设置文本、标题与图标(图标为空时不显示)
        /// </summary>
        public void SetMessage(string text, string caption, Icon icon)
        {
            this.Text = caption ?? "";
            this.label_Text.Text = text ?? "";
            if (icon != null)
            {
                this.pictureBox_Icon.Image = icon.ToBitmap();
            }
            else
            {
                this.pictureBox_Icon.Visible = false;
                // Without an icon the text starts at the icon's left edge, 14 pixels in, instead
                // of at 56.
                this.label_Text.Left = this.pictureBox_Icon.Left;
            }
        }

        /// <summary>
        /// 按按钮组合显示按钮, 文字取自语言表(没有时用中文)
        /// </summary>
        public void SetButtons(MessageBoxButtons buttons, Hashtable langTable)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    SetButton(this.button_1, DialogResult.OK, langTable);
                    SetButton(this.button_2, DialogResult.Cancel, langTable);
                    break;
                case MessageBoxButtons.YesNo:
                    SetButton(this.button_1, DialogResult.Yes, langTable);
                    SetButton(this.button_2, DialogResult.No, langTable);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    SetButton(this.button_1, DialogResult.Yes, langTable);
                    SetButton(this.button_2, DialogResult.No, langTable);
                    SetButton(this.button_3, DialogResult.Cancel, langTable);
                    break;
                case MessageBoxButtons.RetryCancel:
                    SetButton(this.button_1, DialogResult.Retry, langTable);
                    SetButton(this.button_2, DialogResult.Cancel, langTable);
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    SetButton(this.button_1, DialogResult.Abort, langTable);
                    SetButton(this.button_2, DialogResult.Retry, langTable);
                    SetButton(this.button_3, DialogResult.Ignore, langTable);
                    break;
                default:
                    SetButton(this.button_1, DialogResult.OK, langTable);
                    break;
            }

            // Esc gives Cancel or No where there is one, else the only button's result.
            foreach (Button button in this._shownButtons)
            {
                // Last match wins: for YesNoCancel, No is picked first and then Cancel; YesNo
                // picks No, and OK picks its only button. AbortRetryIgnore, and unlisted values
                // that fall to the OK default, match nothing, so Esc has no button.
                if (button.DialogResult == DialogResult.Cancel || button.DialogResult == DialogResult.No
                    || buttons == MessageBoxButtons.OK)
                {
                    this.CancelButton = button;
                }
            }
            // Enter defaults to the first button: OK, Yes, Retry or Abort.
            this.AcceptButton = this.button_1;
            LayoutMessage();
        }

        /// <summary>
        /// 不经按钮关闭(标题栏X、Alt+F4)时与 Esc 同答
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Button cancel = this.CancelButton as Button;
            // Closing a modal form from its title bar yields Cancel. When no shown button has that
            // result, as with YesNo, the Esc button's result (No) replaces it. With no Esc button,
            // as for AbortRetryIgnore, the result is left as it is.
            if (cancel != null && !this._shownButtons.Exists(b => b.DialogResult == this.DialogResult))
            {
                this.DialogResult = cancel.DialogResult;
            }
            base.OnFormClosing(e);
        }

        private void SetButton(Button button, DialogResult result, Hashtable langTable)
        {
            string defaultText;
            switch (result)
            {
                case DialogResult.OK: defaultText = "确定"; break;
                case DialogResult.Cancel: defaultText = "取消"; break;
                case DialogResult.Yes: defaultText = "是"; break;
                case DialogResult.No: defaultText = "否"; break;
                case DialogResult.Retry: defaultText = "重试"; break;
                case DialogResult.Abort: defaultText = "中止"; break;
                default: defaultText = "忽略"; break;
            }
            button.DialogResult = result;
            // The language table key is the enum name, such as "Yes" or "Cancel"; the Chinese text
            // above is the fallback.
            button.Text = ResourceFromHashtable.GetLangText(langTable, result.ToString(), defaultText);
            button.Visible = true;
            this._shownButtons.Add(button);
        }

        /// <summary>
        /// 按文本大小排列窗口
        /// </summary>
        private void LayoutMessage()
        {
            // Height 0 with WordBreak lets the measured height grow with the wrapped lines while
            // the width stays within MAX_TEXT_WIDTH.
            Size textSize = TextRenderer.MeasureText(this.label_Text.Text, this.Font, new Size(MAX_TEXT_WIDTH, 0), TextFormatFlags.WordBreak);
            // Example: text measured at 300×20 beside an icon gives a 300×32 label at x 56, so its
            // right edge is 356 and its bottom 48; the label is at least 120 wide and as tall as
            // the icon.
            this.label_Text.Size = new Size(Math.Max(textSize.Width, 120), Math.Max(textSize.Height, this.pictureBox_Icon.Height));

            int buttonsWidth = this._shownButtons.Count * (this.button_1.Width + 6);
            // Continuing: two buttons need 2×(75+6)=162, so width is max(368, 174)=368, buttonTop
            // is 60, client height is 60+25+10=95, and the buttons sit right-aligned at x 206 and
            // 287.
            int width = Math.Max(this.label_Text.Right + 12, buttonsWidth + 12);
            int buttonTop = this.label_Text.Bottom + 12;
            this.ClientSize = new Size(width, buttonTop + this.button_1.Height + 10);

            int left = width - buttonsWidth;
            foreach (Button button in this._shownButtons)
            {
                button.Location = new Point(left, buttonTop);
                left += button.Width + 6;
            }
        }

        #endregion
    }
}
