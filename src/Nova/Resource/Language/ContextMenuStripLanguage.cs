/*
 * Translates a context menu's items through a language table, keyed by item name. A null menu is
 * ignored, and walking the items is left to MultiLanguageUtils.UpdateToolStripItems.
 */
using System.Collections;
using System.Windows.Forms;

namespace Nova.Resource.Language
{
    /// <summary>
    /// 右键菜单的多语言
    /// </summary>
    public static class ContextMenuStripLanguage
    {
        /// <summary>
        /// 以菜单项名为键, 从表中翻译右键菜单的各项(表中没有的项保持内置文本)
        /// </summary>
        public static void UpdateContextMenuStripLanguage(Hashtable langTable, ContextMenuStrip menu)
        {
            if (menu == null)
            {
                return;
            }
            MultiLanguageUtils.UpdateToolStripItems(langTable, menu.Items);
        }
    }
}
