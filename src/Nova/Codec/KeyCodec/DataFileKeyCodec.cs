/*
 * Encrypts or decrypts a whole file in memory with AES, deriving both the key and the IV from the
 * static _CustomEncryptKey string. EncryptFile and DecryptFile only choose the direction.
 * Transform reads the source completely, converts it in one TransformFinalBlock call and writes
 * the result, returning false on any failure.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nova.Codec.KeyCodec
{
    /// <summary>
    /// 用调用者设定的密钥字符串加密、解密数据文件(AES-256-CBC，一次加密：密钥为其SHA-256，IV为其MD5)
    /// </summary>
    public static class DataFileKeyCodec
    {
        #region 属性
        /// <summary>
        /// 加密、解密用的密钥；未设定时不加密也不解密
        /// </summary>
        public static string _CustomEncryptKey { get; set; }
        #endregion

        #region 公共函数
        /// <summary>
        /// 加密sourceFile写入destFile
        /// </summary>
        public static bool EncryptFile(string sourceFile, string destFile)
        {
            return Transform(sourceFile, destFile, true);
        }

        /// <summary>
        /// 解密sourceFile写入destFile；解密失败时返回false，且不写destFile
        /// </summary>
        public static bool DecryptFile(string sourceFile, string destFile)
        {
            return Transform(sourceFile, destFile, false);
        }
        #endregion

        #region 私有函数
        private static bool Transform(string sourceFile, string destFile, bool encrypt)
        {
            // With no key set, both directions return false without touching either file.
            if (string.IsNullOrEmpty(_CustomEncryptKey))
            {
                return false;
            }
            try
            {
                byte[] key = Encoding.UTF8.GetBytes(_CustomEncryptKey);
                using (Aes aes = Aes.Create())
                using (SHA256 sha = SHA256.Create())
                using (MD5 md5 = MD5.Create())
                {
                    // SHA-256 yields 32 bytes, which selects AES-256, and MD5 yields the 16-byte
                    // IV, so the same key string always produces the same key and IV.
                    aes.Key = sha.ComputeHash(key);
                    aes.IV = md5.ComputeHash(key);
                    using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                    {
                        byte[] data = File.ReadAllBytes(sourceFile);
                        // The transform completes before the write, so a padding or key error
                        // during decryption throws before destFile is created or overwritten.
                        File.WriteAllBytes(destFile, transform.TransformFinalBlock(data, 0, data.Length));
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
