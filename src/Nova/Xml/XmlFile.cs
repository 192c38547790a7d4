/*
 * Handles XML files in two ways. In the first, a subclass constructs an instance, which loads the
 * file or builds a new document with the given root. The subclass then calls AppendObject to add
 * serialized children, and CloseXmlFile writes the document back only if something changed. In the
 * second, the static SaveObject and LoadObject serialize a whole object to or from a file and turn
 * every failure into false or null; the .sch, .plym and .splym file classes rely on these. All
 * output is indented UTF-8.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Nova.Xml
{
    /// <summary>
    /// 一个XML文件：打开时读入(不存在则新建根节点)，CloseXmlFile时写回
    /// </summary>
    public class XmlFile
    {
        /// <summary>
        /// 打开XML文件的选项
        /// </summary>
        public enum XmlFileFlag
        {
            /// <summary>
            /// 无特别选项：文件存在则读入，否则新建
            /// </summary>
            NothingFlag
        }

        #region 字段
        private readonly string _filePath;
        private XmlDocument _document;
        private bool _bChanged;
        #endregion

        #region 构造函数
        /// <summary>
        /// 打开或新建XML文件；文件不可读、不是XML或根节点不是rootName时bCreateSuc为false
        /// </summary>
        protected XmlFile(string filePath, XmlFileFlag flag, string rootName, ref bool bCreateSuc)
        {
            this._filePath = filePath;
            // bCreateSuc starts false so that every early return and every caught exception
            // reports failure.
            bCreateSuc = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                if (File.Exists(filePath))
                {
                    doc.Load(filePath);
                    // An existing file whose root element differs from rootName is rejected and
                    // _document stays null. Later AppendObject and CloseXmlFile calls then do
                    // nothing, so that file is never overwritten.
                    if (doc.DocumentElement == null || doc.DocumentElement.Name != rootName)
                    {
                        return;
                    }
                }
                else
                {
                    doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                    doc.AppendChild(doc.CreateElement(rootName));
                    // A new document is marked changed so that CloseXmlFile writes it even if
                    // nothing is appended.
                    this._bChanged = true;
                }
                this._document = doc;
                bCreateSuc = true;
            }
            catch (Exception)
            {
                this._document = null;
            }
        }
        #endregion

        #region 公共函数
        /// <summary>
        /// 写回改动并关闭；打开失败的文件不被改写
        /// </summary>
        public void CloseXmlFile()
        {
            // This also covers a second call after the file is already closed.
            if (this._document == null)
            {
                return;
            }
            try
            {
                if (this._bChanged)
                {
                    SaveDocument(this._document, this._filePath);
                }
            }
            finally
            {
                // The reset happens in finally so the instance ends up closed even when the save
                // throws; the exception still reaches the caller.
                this._document = null;
                this._bChanged = false;
            }
        }
        #endregion

        #region 保护函数
        /// <summary>
        /// 把对象序列化为根节点下的一个子节点
        /// </summary>
        protected void AppendObject(XmlSerializer serializer, object obj)
        {
            if (this._document == null)
            {
                return;
            }
            // Mapping an empty prefix to an empty namespace stops the serializer from adding
            // xmlns:xsi and xmlns:xsd to the child element.
            XmlSerializerNamespaces noNamespaces = new XmlSerializerNamespaces();
            noNamespaces.Add("", "");
            StringBuilder text = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(text, settings))
            {
                serializer.Serialize(writer, obj, noNamespaces);
            }
            XmlDocument fragment = new XmlDocument();
            // The text is parsed into its own document and then imported, because a node owned by
            // another XmlDocument cannot be appended directly.
            fragment.LoadXml(text.ToString());
            this._document.DocumentElement.AppendChild(this._document.ImportNode(fragment.DocumentElement, true));
            this._bChanged = true;
        }
        #endregion

        #region 内部函数
        internal static void SaveDocument(XmlDocument doc, string filePath)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // false leaves out the byte order mark.
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter writer = XmlWriter.Create(filePath, settings))
            {
                doc.Save(writer);
            }
        }

        /// <summary>
        /// 把对象按XmlSerializer的格式写入文件
        /// </summary>
        internal static bool SaveObject<T>(T obj, string filePath)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.Encoding = new UTF8Encoding(false);
                using (XmlWriter writer = XmlWriter.Create(filePath, settings))
                {
                    new XmlSerializer(typeof(T)).Serialize(writer, obj);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 从文件读出SaveObject写入的对象；文件不存在或格式不对时返回null
        /// </summary>
        internal static T LoadObject<T>(string filePath) where T : class
        {
            // A missing file, an unreadable file, malformed XML and a root that doesn't match T
            // all return null, so callers cannot tell these cases apart.
            try
            {
                if (!File.Exists(filePath))
                {
                    return null;
                }
                using (XmlReader reader = XmlReader.Create(filePath))
                {
                    return new XmlSerializer(typeof(T)).Deserialize(reader) as T;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
