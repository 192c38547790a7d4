/*
 * Computes the MD5 of a file by streaming it through an incremental hasher in fixed-size chunks,
 * so large files never have to fit in memory at once. The outcome is returned as a status code.
 * The hex digest is written to the ref argument only on success; on a missing file or a read
 * failure, md5 keeps the caller's value.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nova.Algorithms.CheckCodes
{
    /// <summary>
    /// 文件的MD5校验码
    /// </summary>
    public static class MD5Helper
    {
        /// <summary>
        /// 计算方式
        /// </summary>
        public enum CaculateMode
        {
            /// <summary>
            /// 整个文件按块读入计算
            /// </summary>
            MASSMODE
        }

        /// <summary>
        /// 计算结果
        /// </summary>
        public enum FileMD5ErrorMode
        {
            /// <summary>
            /// 成功
            /// </summary>
            NONE,
            /// <summary>
            /// 文件不存在
            /// </summary>
            FILE_NOT_EXIST,
            /// <summary>
            /// 文件读取失败
            /// </summary>
            FILE_READ_ERROR
        }

        /// <summary>
        /// 计算文件的MD5(32位小写十六进制)；blockSize为每次读入的字节数
        /// </summary>
        public static FileMD5ErrorMode CreateMD5(string fileName, CaculateMode mode, long blockSize, ref string md5)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return FileMD5ErrorMode.FILE_NOT_EXIST;
            }
            // The buffer size is clamped to between 4 KiB and 64 MiB: a blockSize of 1000 gives
            // 4096, and 128 MiB gives 67108864.
            int bufferSize = (int)Math.Max(4096L, Math.Min(blockSize, 64L * 1024 * 1024));
            try
            {
                using (MD5 hasher = MD5.Create())
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte[] buffer = new byte[bufferSize];
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        hasher.TransformBlock(buffer, 0, read, null, 0);
                    }
                    // The empty final block completes the hash; Hash is only valid after this
                    // call.
                    hasher.TransformFinalBlock(buffer, 0, 0);
                    StringBuilder sb = new StringBuilder(32);
                    foreach (byte b in hasher.Hash)
                    {
                        // Each of the 16 hash bytes becomes two lowercase hex digits, giving 32
                        // characters.
                        sb.Append(b.ToString("x2"));
                    }
                    md5 = sb.ToString();
                }
                return FileMD5ErrorMode.NONE;
            }
            catch (Exception)
            {
                // Any exception, including a file that disappears after the Exists check, maps to
                // FILE_READ_ERROR.
                return FileMD5ErrorMode.FILE_READ_ERROR;
            }
        }
    }
}
