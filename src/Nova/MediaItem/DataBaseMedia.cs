/*
 * Describes database media. The constructor sets Type to DATABASE. Connection details live in a
 * separate object that stays non-null, because the setter swaps a null value for an empty one.
 */
using System;

namespace Nova.MediaItem
{
    /// <summary>
    /// 数据库的连接信息
    /// </summary>
    [Serializable]
    public class DataBaseConnectionInfo
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// 文件数据库的路径(连接字符串里的同一路径)
        /// </summary>
        public string DBFilePath { get; set; }
    }

    /// <summary>
    /// 数据库媒体
    /// </summary>
    [Serializable]
    public class DataBaseMedia : BasicMedia
    {
        #region 字段
        private DataBaseConnectionInfo _dbConnectionInfo = new DataBaseConnectionInfo();
        #endregion

        public DataBaseMedia()
        {
            // Set in the constructor so every new instance reports DATABASE; deserialized data may
            // still overwrite it.
            this.Type = MediaType.DATABASE;
        }

        #region 属性
        /// <summary>
        /// 是否为文件数据库(如Access)
        /// </summary>
        public bool IsFileDataBase { get; set; }

        /// <summary>
        /// 文件数据库的路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 连接信息
        /// </summary>
        public DataBaseConnectionInfo DbConnectionInfo
        {
            get { return this._dbConnectionInfo; }
            // Replacing null keeps DbConnectionInfo.ConnectionString readable without a null
            // check.
            set { this._dbConnectionInfo = value ?? new DataBaseConnectionInfo(); }
        }
        #endregion
    }
}
