/*
 * DES helpers over Base64 text: encryption is handed to SecurityUtil.EncryptDES, and decryption
 * here uses Keys as the IV.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace JalvaRen.Middleware.Common.Imp.Base
{
    /// <summary>
    /// DES加解密(密钥为8字节的字符串，向量与SecurityUtil.EncryptDES相同，密文为Base64)
    /// </summary>
    public class SecurityUtil2
    {
        private static readonly byte[] Keys = { 0x7C, 0x2F, 0x16, 0x1B, 0x99, 0x82, 0xF1, 0xF2 };

        /// <summary>
        /// 加密，失败返回空串
        /// </summary>
        public static string EncryptDES(string encryptString, string encryptKey)
        {
            return SecurityUtil.EncryptDES(encryptString, encryptKey);
        }

        /// <summary>
        /// 解密，失败返回空串
        /// </summary>
        public static string DecryptDES(string decryptString, string decryptKey)
        {
            try
            {
                // DES needs an 8-byte key, so a key whose UTF-8 form isn't 8 bytes throws and ends
                // in the catch.
                byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey);
                // Invalid Base64 throws FormatException, also caught below.
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateDecryptor(rgbKey, Keys), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock removes the padding; a wrong key or corrupt data usually fails
                // here and also yields the empty string.
                cStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                return "";
            }
        }
    }
}
