/*
 * Computes the MD5 digest of UTF-8 text and formats bytes as lowercase hex; FileHelper reuses
 * ToHex for file hashes.
 */
using System.Security.Cryptography;
using System.Text;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// MD5摘要
    /// </summary>
    public class MD5Helper
    {
        /// <summary>
        /// input按UTF-8编码后的MD5，32位小写十六进制
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Null is hashed as the empty string, so GetMd5Hash(null) equals GetMd5Hash("").
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? string.Empty)));
            }
        }

        internal static string ToHex(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data)
            {
                // "x2" gives two lowercase digits per byte, so 10 becomes "0a", and a 16-byte
                // digest yields 32 characters.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
