/*
 * Pushes one font through a WinForms control tree, recursing into child controls and, for tool
 * strips, into their items and drop-down items, while each control keeps its own font style.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nova.Drawing
{
    // Nova.Control is a namespace too: inside Nova.* the simple name needs this alias.
    using Control = System.Windows.Forms.Control;

    /// <summary>
    /// 按语言更新窗口字体(各控件保留自己的粗体、斜体等样式)
    /// </summary>
    public static class FontAdjuster
    {
        /// <summary>
        /// 把控件及其子控件、菜单项的字体换成指定字体
        /// </summary>
        public static void UpdateCtrlFont(Control ctrl, Font font)
        {
            // A null font returns here, before AdjustFont would read its Style; tool strip items
            // are reached only through this check.
            if (ctrl == null || font == null)
            {
                return;
            }
            ctrl.Font = AdjustFont(ctrl.Font, font);
            // ToolStrip items are not part of Controls, so they are walked separately.
            ToolStrip toolStrip = ctrl as ToolStrip;
            if (toolStrip != null)
            {
                UpdateItemsFont(toolStrip.Items, font);
            }
            foreach (Control child in ctrl.Controls)
            {
                UpdateCtrlFont(child, font);
            }
        }

        /// <summary>
        /// 更新字体, 并设置窗口(容器控件)的自动缩放方式
        /// </summary>
        public static void UpdateCtrlFont(Control ctrl, Font font, AutoScaleMode autoScaleMode)
        {
            // Only a ContainerControl has AutoScaleMode; the mode is set before any font changes,
            // and other controls just get the font.
            ContainerControl container = ctrl as ContainerControl;
            if (container != null)
            {
                container.AutoScaleMode = autoScaleMode;
            }
            UpdateCtrlFont(ctrl, font);
        }

        private static void UpdateItemsFont(ToolStripItemCollection items, Font font)
        {
            foreach (ToolStripItem item in items)
            {
                item.Font = AdjustFont(item.Font, font);
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null && dropDownItem.HasDropDownItems)
                {
                    UpdateItemsFont(dropDownItem.DropDownItems, font);
                }
            }
        }

        /// <summary>
        /// Family, size and unit come from the new font, and style comes from the control's own
        /// font. A bold label given a regular 9 pt font gets a new bold 9 pt font; a control with
        /// the same style, or with no font, shares the given Font object.
        /// </summary>
        private static Font AdjustFont(Font curFont, Font font)
        {
            if (curFont == null || curFont.Style == font.Style)
            {
                return font;
            }
            return new Font(font.FontFamily, font.Size, curFont.Style, font.Unit);
        }
    }
}
