/*
 * Shows modal message boxes that follow the application's language and font settings. Every public
 * variant forwards to the one private Show. Show reads the "CustomMessageBox" section of
 * LangFileName, builds a CustomMessageBoxForm, applies the static font and scale settings, fills
 * in text, icon and buttons, and returns the result of the button the user chose. The static
 * properties are shared by every box the process shows, so setting them once affects all later
 * calls. The TopMost variants differ only in keeping the box above other windows.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Nova.Resource.Language;
using SelmeTro.Common;

namespace Nova.Windows.Forms
{
    // Nova.Control is a namespace too: inside Nova.* the simple name needs this alias.
    using Control = System.Windows.Forms.Control;

    /// <summary>
    /// 消息框: 使用当前语言的字体和按钮文字
    /// </summary>
    public static class CustomMessageBox
    {
        #region 属性

        /// <summary>
        /// 消息框的字体(为空时用系统字体)
        /// </summary>
        public static Font WindowFont { get; set; }

        /// <summary>
        /// 消息框的自动缩放方式
        /// </summary>
        public static AutoScaleMode WindowAutoScaleMode { get; set; } = AutoScaleMode.Font;

        /// <summary>
        /// 语言文件: 按钮文字取自其 "CustomMessageBox" 段
        /// </summary>
        public static string LangFileName { get; set; }

        #endregion

        #region 显示

        /// <summary>
        /// With no icon argument the box shows no icon, and the text moves left to the icon's
        /// place.
        /// </summary>
        public static DialogResult ShowCustomMessageBox(IWin32Window owner, string text)
        {
            return Show(owner, text, "", MessageBoxButtons.OK, null, false);
        }

        public static DialogResult ShowCustomMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, null, false);
        }

        public static DialogResult ShowCustomMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIconType iconType)
        {
            return Show(owner, text, caption, buttons, GetIcon(iconType), false);
        }

        public static DialogResult ShowTopMostCustomMessageBox(IWin32Window owner, string text)
        {
            return Show(owner, text, "", MessageBoxButtons.OK, null, true);
        }

        public static DialogResult ShowTopMostCustomMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, null, true);
        }

        public static DialogResult ShowTopMostCustomMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIconType iconType)
        {
            return Show(owner, text, caption, buttons, GetIcon(iconType), true);
        }

        #endregion

        #region 内部

        /// <summary>
        /// Only Error and Question have their own icons; Warning and any other value, including an
        /// undefined cast, give the warning icon.
        /// </summary>
        private static Icon GetIcon(MessageBoxIconType iconType)
        {
            switch (iconType)
            {
                case MessageBoxIconType.Error:
                    return SystemIcons.Error;
                case MessageBoxIconType.Question:
                    return SystemIcons.Question;
                default:
                    return SystemIcons.Warning;
            }
        }

        private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, Icon icon, bool topMost)
        {
            Hashtable langTable = null;
            // The table is read again on every call, so a changed LangFileName applies to the next
            // box; langTable starts null and goes to SetButtons as it comes back.
            MultiLanguageUtils.ReadLanguageResource(LangFileName, "CustomMessageBox", ref langTable);
            using (CustomMessageBoxForm form = new CustomMessageBoxForm())
            {
                // Scale mode and font must be set before SetButtons, whose layout measures the
                // text with this.Font; set afterwards, the box would keep sizes measured with the
                // designer font.
                form.AutoScaleMode = WindowAutoScaleMode;
                if (WindowFont != null)
                {
                    form.Font = WindowFont;
                }
                form.TopMost = topMost;
                form.SetMessage(text, caption, icon);
                form.SetButtons(buttons, langTable);
                // An owner that is a disposed or hidden Control is dropped, and the box is shown
                // without an owner; any other IWin32Window is passed through unchanged.
                Control ownerCtrl = owner as Control;
                if (ownerCtrl != null && (ownerCtrl.IsDisposed || !ownerCtrl.Visible))
                {
                    owner = null;
                }
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
            }
        }

        #endregion
    }
}
