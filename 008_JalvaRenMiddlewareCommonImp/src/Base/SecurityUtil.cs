/*
 * Hashes strings to MD5 hex and encrypts them to Base64 with DES or AES, and decrypts the AES
 * form. Both AES methods build the same zero-padded 32-byte key and ECB settings, so AESDecrypt
 * reverses AESEncrypt under the same key string.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace JalvaRen.Middleware.Common.Imp.Base
{
    public class SecurityUtil
    {
        /// <summary>
        /// Hashes the UTF-8 bytes and returns 32 lowercase hex characters, two per byte.
        /// </summary>
        public static string MD5Encrypt(string str)
        {
            Encoding encode = Encoding.UTF8;
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] sourceBytes = encode.GetBytes(str);
            byte[] targetBytes = md5.ComputeHash(sourceBytes);
            string result = "";
            for (int i = 0; i < targetBytes.Length; i++)
            {
                // ToString("x") drops a leading zero, so byte 0x0A gives "a" and PadLeft turns it
                // into "0a".
                result += targetBytes[i].ToString("x").PadLeft(2, '0');
            }
            return result;
        }

        /// <summary>
        /// Any exception, such as a key that is not 8 bytes in UTF-8, makes this return an empty
        /// string.
        /// </summary>
        public static string EncryptDES(string encryptString, string encryptKey)
        {
            try
            {
                byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey);
                // With a fixed IV, the same text and key always give the same ciphertext.
                byte[] rgbIV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                // This writes the padded last block, which must happen before the stream is read.
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// ECB mode uses no IV, and unlike EncryptDES this method lets exceptions reach the caller.
        /// </summary>
        public static string AESEncrypt(string str, string key)
        {
            RijndaelManaged rm = new RijndaelManaged
            {
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7,
                KeySize = 128,
                BlockSize = 128
            };
            //准备Key
            var keyArray = Encoding.UTF8.GetBytes(key);
            byte[] realKey = new byte[32];
            int realLength = keyArray.Length;
            // Only the first 32 UTF-8 bytes of the key count, so a 3-byte key becomes those 3
            // bytes and then 29 zeros.
            if (realLength > realKey.Length)
                realLength = realKey.Length;
            Array.Copy(keyArray, realKey, realLength);/*实际使用的256位的Key,不足则后面补0*/
            // Assigning 32 bytes makes the key size 256 bits, replacing the 128 set above.
            rm.Key = realKey;
            //不需要IV
            rm.IV = new byte[16];
            ICryptoTransform cTransform = rm.CreateEncryptor();
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);

            return Convert.ToBase64String(
                cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length)
            );
        }


        /// <summary>
        /// Bad Base64 throws FormatException, and a wrong key usually fails the PKCS7 unpadding
        /// with a CryptographicException.
        /// </summary>
        public static string AESDecrypt(string text, string password, string iv)
        {
            var rm = new RijndaelManaged
            {
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7,
                KeySize = 128,
                BlockSize = 128
            };

            //准备密文（Base64解码）
            var byteText = Convert.FromBase64String(text); ;
            //准备Key
            var keyArray = Encoding.UTF8.GetBytes(password);
            byte[] realKey = new byte[32];
            int realLength = keyArray.Length;
            if (realLength > realKey.Length)
                realLength = realKey.Length;
            Array.Copy(keyArray, realKey, realLength);/*实际使用的256位的Key,不足则后面补0*/
            rm.Key = realKey;
            //准备Vi
            var ivBytes = Encoding.UTF8.GetBytes(iv);
            rm.IV = new byte[16];

            var de = rm.CreateDecryptor();
            var resultArray = de.TransformFinalBlock(byteText, 0, byteText.Length);
            return Encoding.UTF8.GetString(resultArray);
        }
    }
}
