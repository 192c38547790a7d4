using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Nova.Resource.Language
{
    // Nova.Control is a namespace too: inside Nova.* the simple name needs this alias.
    using Control = System.Windows.Forms.Control;

    /// <summary>
    /// 多语言：从语言文件翻译窗口和控件
    /// </summary>
    /// <remarks>
    /// A language file (Lang\GallaRex.&lt;culture&gt;.resources) holds only string entries named
    /// "Section.Key": the section is a form's or control's Name (or "&lt;Form&gt;_Info" for messages),
    /// the key a control's Name (a ListView column's Tag) or a message key, and the value the text.
    /// It is made by resgen from name=value lines. A missing file, section or key keeps the
    /// built-in (Chinese) text.
    /// </remarks>
    public static class MultiLanguageUtils
    {
        #region 字段

        /// <summary>
        /// Texts this class replaced: the built-in text and the text it set, so that a later
        /// language without that key brings the built-in text back.
        /// </summary>
        private sealed class TextRecord
        {
            public string DefaultText;
            public string AppliedText;
        }

        private static readonly ConditionalWeakTable<object, TextRecord> _textRecords = new ConditionalWeakTable<object, TextRecord>();

        #endregion

        #region 读取资源

        /// <summary>
        /// 读取语言文件中一个段的全部文本(键为控件名或信息名)
        /// </summary>
        /// <param name="langFilePath">语言文件</param>
        /// <param name="section">段名</param>
        /// <param name="langTable">得到的新表; 文件或段不存在时为空表</param>
        public static void ReadLanguageResource(string langFilePath, string section, ref Hashtable langTable)
        {
            Hashtable table = new Hashtable();
            if (!string.IsNullOrEmpty(langFilePath) && !string.IsNullOrEmpty(section) && File.Exists(langFilePath))
            {
                string prefix = section + ".";
                try
                {
                    using (ResourceReader reader = new ResourceReader(langFilePath))
                    {
                        IDictionaryEnumerator entry = reader.GetEnumerator();
                        while (entry.MoveNext())
                        {
                            string name = (string)entry.Key;
                            string text = entry.Value as string;
                            if (text != null && name.Length > prefix.Length && name.StartsWith(prefix, System.StringComparison.Ordinal))
                            {
                                table[name.Substring(prefix.Length)] = text;
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    // A damaged language file is treated as a missing one: the built-in texts stay.
                    table.Clear();
                }
            }
            langTable = table;
        }

        #endregion

        #region 更新控件文本

        /// <summary>
        /// 以控件名为段名, 翻译控件及其子控件
        /// </summary>
        public static void UpdateLanguage(string langFilePath, Control ctrl)
        {
            UpdateLanguage(langFilePath, ctrl.Name, ctrl, null);
        }

        /// <summary>
        /// 以指定段名翻译控件及其子控件
        /// </summary>
        public static void UpdateLanguage(string langFilePath, string section, Control ctrl)
        {
            UpdateLanguage(langFilePath, section, ctrl, null);
        }

        /// <summary>
        /// 以指定段名翻译控件及其子控件, 跳过列表中的控件(连同其子控件)
        /// </summary>
        public static void UpdateLanguage(string langFilePath, string section, Control ctrl, List<Control> notUpdateCtrlList)
        {
            Hashtable table = null;
            ReadLanguageResource(langFilePath, section, ref table);
            UpdateControl(table, ctrl, notUpdateCtrlList);
        }

        /// <summary>
        /// 从表中取一个对象(控件、菜单项、列头)的文本: 表中有名称时取表中文本, 否则保持内置文本
        /// </summary>
        internal static string GetItemText(Hashtable langTable, object item, string name, string curText)
        {
            TextRecord record;
            _textRecords.TryGetValue(item, out record);
            string text = null;
            if (langTable != null && !string.IsNullOrEmpty(name))
            {
                text = langTable[name] as string;
            }

            if (text != null)
            {
                if (record == null)
                {
                    record = new TextRecord();
                    record.DefaultText = curText;
                    _textRecords.Add(item, record);
                }
                else if (curText != record.AppliedText)
                {
                    // The code set a new text since the last translation: that is the built-in one now.
                    record.DefaultText = curText;
                }
                record.AppliedText = text;
                return text;
            }

            if (record != null && curText == record.AppliedText)
            {
                record.AppliedText = record.DefaultText;
                return record.DefaultText;
            }
            return curText;
        }

        /// <summary>
        /// 翻译菜单项及其下拉项
        /// </summary>
        internal static void UpdateToolStripItems(Hashtable langTable, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                string text = GetItemText(langTable, item, item.Name, item.Text);
                if (text != item.Text)
                {
                    item.Text = text;
                }
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null && dropDownItem.HasDropDownItems)
                {
                    UpdateToolStripItems(langTable, dropDownItem.DropDownItems);
                }
            }
        }

        private static void UpdateControl(Hashtable langTable, Control ctrl, List<Control> notUpdateCtrlList)
        {
            if (notUpdateCtrlList != null && notUpdateCtrlList.Contains(ctrl))
            {
                return;
            }

            string text = GetItemText(langTable, ctrl, ctrl.Name, ctrl.Text);
            if (text != ctrl.Text)
            {
                ctrl.Text = text;
            }

            ToolStrip toolStrip = ctrl as ToolStrip;
            if (toolStrip != null)
            {
                UpdateToolStripItems(langTable, toolStrip.Items);
            }

            ListView listView = ctrl as ListView;
            if (listView != null)
            {
                // The designer keeps a column's name in its Tag.
                foreach (ColumnHeader column in listView.Columns)
                {
                    string name = string.IsNullOrEmpty(column.Name) ? column.Tag as string : column.Name;
                    column.Text = GetItemText(langTable, column, name, column.Text);
                }
            }

            foreach (Control child in ctrl.Controls)
            {
                UpdateControl(langTable, child, notUpdateCtrlList);
            }
        }

        #endregion
    }
}
