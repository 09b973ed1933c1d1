/*
 * Hashes text to hex and encodes, encrypts and decrypts strings and byte arrays with Base64, DES
 * and triple DES, all through static methods. String overloads turn text into bytes with a fixed
 * or caller-named encoding, pass them to a byte-level routine, and return hex or Base64 text. Each
 * decrypt overload reverses its encrypt partner and needs the same key and encoding. The only
 * shared state is the static Keys array, which EncryptDES and DecryptDES both use as their IV.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 加密解密帮助类
    /// </summary>
    public class EncryptHelper2
    {
        #region MD5加密
        /// <summary>
        /// MD5加密（字符串加密）
        /// </summary>
        /// <param name="str">要加密的字符串</param>
        /// <returns>小写32位md5字符串</returns>
        public static string EnMD5(string str)
        {
            byte[] tmpByte;
            // Text is hashed as UTF-8, so other code must hash the same UTF-8 bytes to get a
            // matching digest.
            byte[] StrByte = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(str);
            tmpByte = new MD5CryptoServiceProvider().ComputeHash(StrByte);
            string retMd5 = "";
            for (int i = 0; i < tmpByte.Length; i++)
            {
                // The "x" format gives one or two hex digits, so PadLeft keeps two characters per
                // byte: byte 0x0a becomes "a" and then "0a". MD5 gives 16 bytes, so the string
                // ends up 32 characters long.
                retMd5 += tmpByte[i].ToString("x").PadLeft(2, '0');
            }
            if (retMd5.Length > 32)
            {
                retMd5 = retMd5.Substring(0, 32);
            }
            return retMd5.ToLower();
        }

        /// <summary>
        /// MD5加密（字节流加密）
        /// </summary>
        /// <param name="bytes">要加密的字节数组</param>
        /// <returns>小写32位md5字符串</returns>
        public static string EnMD5(byte[] bytes)
        {
            // encrypt bytes
            bytes = new MD5CryptoServiceProvider().ComputeHash(bytes);

            // Convert the encrypted bytes back to a string (base 16)
            string hashString = "";

            for (int i = 0; i < bytes.Length; i++)
            {
                // Same per-byte hex building as the string overload, so both overloads return the
                // same form for the same bytes.
                hashString += bytes[i].ToString("x").PadLeft(2, '0');
            }

            if (hashString.Length > 32)
            {
                hashString = hashString.Substring(0, 32);
            }

            return hashString;
        }
        #endregion

        #region SHA1加密算法
        /// <summary>
        /// SHA1加密
        /// </summary>
        /// <param name="str">要加密的字符串</param>
        /// <returns>小写40位SHA1字符串</returns>
        public static string EnSHA1(string str)
        {
            // The framework helper returns uppercase hex, 40 characters for SHA1; ToLower matches
            // the lowercase form of the MD5 helpers.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "SHA1").ToLower();
        }
        #endregion

        #region DES对称加密算法
        #region 字符串加密
        /// <summary>
        /// DEC解密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Decrypt(string str, string key)
        {
            byte[] btBytes = Convert.FromBase64String(str);
            // The plaintext is decoded as UTF-16 (Encoding.Unicode) because the string Encrypt
            // overload encodes it that way; text encrypted with another encoding will not come
            // back intact.
            return Encoding.Unicode.GetString(Decrypt(btBytes, key));
        }

        /// <summary>
        /// DES解密。密钥必须为8位
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static byte[] Decrypt(byte[] data, string key)
        {
            // makeDesKey always returns 8 ASCII characters, so the key is exactly the 8 bytes DES
            // needs.
            key = makeDesKey(key);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = ASCIIEncoding.ASCII.GetBytes(key);
            // The same 8 bytes serve as both key and IV, so Encrypt must build them the same way
            // for decryption to succeed.
            des.IV = ASCIIEncoding.ASCII.GetBytes(key);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(data, 0, data.Length);
            // FlushFinalBlock handles the last block and removes the padding; if the key or data
            // do not match, it throws here.
            cs.FlushFinalBlock();
            return ms.ToArray();
        }

        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Encrypt(string str, string key)
        {
            // Ciphertext bytes are returned as Base64, which is the input form the string Decrypt
            // overload expects.
            return Convert.ToBase64String(Encrypt(Encoding.Unicode.GetBytes(str), key));
        }

        /// <summary>
        /// DES加密。密钥必须为8位
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static byte[] Encrypt(byte[] data, string key)
        {
            // The key is normalised here exactly as in Decrypt, so both sides use the same key and
            // IV bytes.
            key = makeDesKey(key);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Key = ASCIIEncoding.ASCII.GetBytes(key);
            des.IV = ASCIIEncoding.ASCII.GetBytes(key);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(data, 0, data.Length);
            cs.FlushFinalBlock();
            return ms.ToArray();
        }

        /// <summary>
        /// 要加密的密钥不足8位，在其后边补@，如果超过8位则只取前8位，与其他语言保持对称。
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string makeDesKey(string key)
        {
            // Every character that is not a letter or digit becomes '$', the result is padded with
            // '@' to at least 8 characters, and then cut to 8. For example "ab-c" becomes
            // "ab$c@@@@", and "abcdefghij" becomes "abcdefgh".
            return Regex.Replace(key, "[^0-9a-zA-Z]", "$").PadRight(8, '@').Substring(0, 8);
        }
        #endregion

        /// <summary>
        /// 字符串通过BASE64加密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="encoding">README 解密和加密运用到的编码格式必须保持一致</param>
        /// <returns></returns>
        public static string EnBase64String(string str, string encoding = "utf-8")
        {
            // The encoding is looked up by name, so DeBase64String must be given the same name to
            // get the text back.
            return Convert.ToBase64String(Encoding.GetEncoding(encoding).GetBytes(str));
        }

        /// <summary>
        /// 字符串通过BASE64解密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="encoding">README 解密和加密运用到的编码格式必须保持一致</param>
        /// <returns></returns>
        public static string DeBase64String(string str, string encoding = "utf-8")
        {
            var result = Convert.FromBase64String(str);
            // The decoded bytes are read with the named encoding; a different one than was used to
            // encode gives different text.
            return Encoding.GetEncoding(encoding).GetString(result);
        }

        /// <summary>
        /// Des3 ECB 加密
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static byte[] Des3EncodeECB(byte[] data, byte[] key)
        {
            try
            {
                byte[] buffer = { 1, 2, 3, 4, 5, 6, 7, 8 };
                MemoryStream ms = new MemoryStream();

                TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
                // ECB encrypts each 8-byte block on its own with PKCS7 padding, so the decryptor
                // below must use the same mode and padding.
                DES.Mode = System.Security.Cryptography.CipherMode.ECB;
                DES.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

                CryptoStream cs = new CryptoStream(ms, DES.CreateEncryptor(key, buffer), CryptoStreamMode.Write);
                cs.Write(data, 0, data.Length);
                cs.FlushFinalBlock();
                byte[] Result = ms.ToArray();
                cs.Close();
                ms.Close();
                return Result;
            }
            catch (CryptographicException)
            {
                // When the cipher throws CryptographicException, for example because the key is
                // not a valid triple-DES length of 16 or 24 bytes, the caller gets null instead of
                // an exception.
                return null;
            }
        }
        /// <summary>
        /// Des3加密字符串
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static string Des3EncodeECB(string data, string key, string encode = "utf-8")
        {
            var p = Encoding.GetEncoding(encode);
            // The key is converted with the same encoding as the data, so its byte length, which
            // depends on the encoding, decides whether triple DES accepts it.
            return Convert.ToBase64String(Des3EncodeECB(p.GetBytes(data), p.GetBytes(key)));
        }

        /// <summary>
        /// Des3 ECB 解密
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static byte[] Des3DecodeECB(byte[] data, byte[] key)
        {
            try
            {
                byte[] buffer = { 1, 2, 3, 4, 5, 6, 7, 8 };
                MemoryStream ms = new MemoryStream(data);

                TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
                DES.Mode = System.Security.Cryptography.CipherMode.ECB;
                DES.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                CryptoStream cs = new CryptoStream(ms, DES.CreateDecryptor(key, buffer), CryptoStreamMode.Read);
                // The buffer is sized to the ciphertext, which is never shorter than the padded
                // plaintext; Array.Resize then trims it to the number of bytes read.
                byte[] Result = new byte[data.Length];
                int count = cs.Read(Result, 0, Result.Length);
                Array.Resize(ref Result, count);
                return Result;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
        /// <summary>
        /// Des3解密字符串
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static string Des3DecodeECB(string data, string key, string encode = "utf-8")
        {
            var p = Encoding.GetEncoding(encode);
            // The input must be Base64 from Des3EncodeECB, and the key and encoding must match the
            // ones used to encrypt.
            return p.GetString(Des3DecodeECB(Convert.FromBase64String(data), p.GetBytes(key)));
        }

        /// <summary>
        /// 加密方法
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public static string KmEncrypt(string pwd)
        {
            int[] keycode = { 255, 254 };
            int key, p, k;
            char[] letters = pwd.ToCharArray(); //集合每一位
            int[] numbers = new int[letters.Length]; //数据存放
            string ret = "";
            key = keycode.Length; //密码长度
            byte[] t;
            for (int i = 0; i < letters.Length; i++)
            {
                // Each character becomes 256 plus the key code minus its code, with the key code
                // alternating between 255 and 254. For example, 'A' (65) at index 0 gives 446 and
                // 'B' (66) at index 1 gives 444.
                p = (int)letters[i];
                k = keycode[i % key];
                numbers[i] = 256 + k - p;
            }
            for (int j = 0; j < numbers.Length; j++)
            {
                t = new byte[2];
                // The byte casts keep only the low 8 bits, so 446 becomes 190 and 444 becomes 188.
                // Each loop pass consumes two numbers, since j is also incremented inside the
                // body.
                t[0] = (byte)numbers[j];
                t[1] = (byte)numbers[j + 1];
                j++;
                // Each pair of bytes is decoded with the system default encoding, so the resulting
                // text depends on the machine the code runs on.
                ret += System.Text.Encoding.Default.GetString(t);
            }
            return ret;
        }


        private static byte[] Keys = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        public static string EncryptDES(string encryptString, string encryptKey)
        {
            try
            {
                // Only the first 8 characters of the key are used; a key shorter than that makes
                // Substring throw, and the catch below then returns an empty string.
                byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
                byte[] rgbIV = Keys;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Convert.ToBase64String(mStream.ToArray());
            }
            catch
            {
                // Any failure yields an empty string, so callers cannot tell a failed call from
                // empty output.
                return "";
            }
        }
        /** 传入加密过后的字符串、密钥返回人能看的懂的字符串 */
        public static string DecryptDES(string decryptString, string decryptKey)
        {
            // Null or empty input returns an empty string before any decoding is tried.
            if (string.IsNullOrEmpty(decryptString)) return "";
            try
            {
                // The key and IV must match EncryptDES, so the same first 8 key characters and the
                // shared Keys array are used here.
                byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
                byte[] rgbIV = Keys;
                byte[] inputByteArray = Convert.FromBase64String(decryptString);
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                // Bad Base64, a wrong key or bad padding all end up here and return an empty
                // string.
                return "";
            }
        }
        #endregion
    }
}
