/*
 * Carries the full path of a transferred file to file-transfer event handlers. The path is fixed
 * at construction.
 */
using System;

namespace Nova.Net
{
    /// <summary>
    /// 文件传输事件参数:传输的文件
    /// </summary>
    public class FileTransferInfoEventArgs : EventArgs
    {
        #region 字段

        /// <summary>
        /// Readonly, so handlers all see the same name however many of them run.
        /// </summary>
        private readonly string _fileName;

        #endregion

        #region 构造

        public FileTransferInfoEventArgs(string fileName)
        {
            this._fileName = fileName;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 传输的文件(完整路径)
        /// </summary>
        public string FileName
        {
            get { return this._fileName; }
        }

        #endregion
    }
}
