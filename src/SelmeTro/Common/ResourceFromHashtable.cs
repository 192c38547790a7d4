/*
 * Looks up localized text in a Hashtable, falling back to a default.
 */
using System.Collections;

namespace SelmeTro.Common
{
    /// <summary>
    /// 从语言表中取文本
    /// </summary>
    public static class ResourceFromHashtable
    {
        /// <summary>
        /// 取表中键对应的文本; 表为空、无此键或文本为空时返回默认文本
        /// </summary>
        public static string GetLangText(this Hashtable langTable, string key, string defaultText)
        {
            // A null key must be caught here, since the Hashtable indexer throws on it. A missing
            // key or non-string value becomes null below.
            if (langTable == null || key == null)
            {
                return defaultText;
            }
            string text = langTable[key] as string;
            return string.IsNullOrEmpty(text) ? defaultText : text;
        }
    }
}
