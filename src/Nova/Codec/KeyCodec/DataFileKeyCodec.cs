using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nova.Codec.KeyCodec
{
    /// <summary>
    /// 用调用者设定的密钥加密、解密数据文件(AES-256-CBC，密钥由PBKDF2导出，HMAC-SHA256校验)。
    /// 文件：标记"NDFK"、盐(16)、IV(16)、密文、HMAC(32)
    /// </summary>
    public static class DataFileKeyCodec
    {
        #region 字段
        private static readonly byte[] _magic = Encoding.ASCII.GetBytes("NDFK");
        private const int SALT_SIZE = 16;
        private const int IV_SIZE = 16;
        private const int MAC_SIZE = 32;
        private const int ITERATIONS = 10000;
        #endregion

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
            if (string.IsNullOrEmpty(_CustomEncryptKey))
            {
                return false;
            }
            try
            {
                byte[] plain = File.ReadAllBytes(sourceFile);
                byte[] salt = new byte[SALT_SIZE];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(salt);
                }
                byte[] aesKey, macKey;
                DeriveKeys(salt, out aesKey, out macKey);
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(_magic, 0, _magic.Length);
                    output.Write(salt, 0, salt.Length);
                    using (Aes aes = Aes.Create())
                    {
                        aes.Key = aesKey;
                        aes.GenerateIV();
                        output.Write(aes.IV, 0, aes.IV.Length);
                        using (ICryptoTransform encryptor = aes.CreateEncryptor())
                        {
                            byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                            output.Write(cipher, 0, cipher.Length);
                        }
                    }
                    byte[] body = output.ToArray();
                    using (HMACSHA256 hmac = new HMACSHA256(macKey))
                    {
                        byte[] mac = hmac.ComputeHash(body);
                        output.Write(mac, 0, mac.Length);
                    }
                    File.WriteAllBytes(destFile, output.ToArray());
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 解密sourceFile写入destFile；文件不是以此密钥加密的或已被改动时返回false，且不写destFile
        /// </summary>
        public static bool DecryptFile(string sourceFile, string destFile)
        {
            if (string.IsNullOrEmpty(_CustomEncryptKey))
            {
                return false;
            }
            try
            {
                byte[] data = File.ReadAllBytes(sourceFile);
                int headerSize = _magic.Length + SALT_SIZE + IV_SIZE;
                if (data.Length < headerSize + MAC_SIZE)
                {
                    return false;
                }
                for (int i = 0; i < _magic.Length; i++)
                {
                    if (data[i] != _magic[i])
                    {
                        return false;
                    }
                }
                byte[] salt = new byte[SALT_SIZE];
                Buffer.BlockCopy(data, _magic.Length, salt, 0, SALT_SIZE);
                byte[] iv = new byte[IV_SIZE];
                Buffer.BlockCopy(data, _magic.Length + SALT_SIZE, iv, 0, IV_SIZE);
                byte[] aesKey, macKey;
                DeriveKeys(salt, out aesKey, out macKey);

                int bodyLength = data.Length - MAC_SIZE;
                byte[] mac;
                using (HMACSHA256 hmac = new HMACSHA256(macKey))
                {
                    mac = hmac.ComputeHash(data, 0, bodyLength);
                }
                int diff = 0;
                for (int i = 0; i < MAC_SIZE; i++)
                {
                    diff |= mac[i] ^ data[bodyLength + i];
                }
                if (diff != 0)
                {
                    return false;
                }

                byte[] plain;
                using (Aes aes = Aes.Create())
                {
                    aes.Key = aesKey;
                    aes.IV = iv;
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        plain = decryptor.TransformFinalBlock(data, headerSize, bodyLength - headerSize);
                    }
                }
                File.WriteAllBytes(destFile, plain);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region 私有函数
        private static void DeriveKeys(byte[] salt, out byte[] aesKey, out byte[] macKey)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(_CustomEncryptKey, salt, ITERATIONS))
            {
                aesKey = kdf.GetBytes(32);
                macKey = kdf.GetBytes(32);
            }
        }
        #endregion
    }
}
