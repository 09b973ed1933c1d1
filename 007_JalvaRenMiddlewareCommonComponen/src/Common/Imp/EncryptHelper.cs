/*
 * Turns a password into a six-digit code, and scrambles serial strings by mapping each character
 * against a key to one decimal digit. Encrypt runs that digit mapping twice, once with the
 * caller's key and once with a fixed key, then mixes the two digit strings arithmetically and
 * keeps the last six digits. WX_Sn_Encrypt applies the same mapping, keyed by the serial's own
 * tail.
 */
using System;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    public class EncryptHelper
    {
        /// <summary>
        /// 密码加密方式
        /// </summary>
        /// <param name="source_str">加密前字符串,最多取16位</param>
        /// <param name="key_str"></param>
        /// <returns></returns>
        public static string Encrypt(string source_str, string key_str)
        {
            if (source_str.Length == 0)
            {
                return "";
            }

            // Capping the input at 16 characters caps the mapping at 16 digits, which keeps the
            // Convert.ToInt64 calls below in range.
            if (source_str.Length > 16)
            {
                source_str = source_str.Substring(0, 16);

            }

            string ls_key = key_str;
            string ls_s2 = "ENCRYPT_KEY_PLACEHOLDER";

            string ls_str1, ls_keystr;
            string ls_s2str;
            string ls_str1keystr;

            ls_str1 = f_encrypt_str(source_str, ls_key);
            ls_s2str = f_encrypt_str(source_str, ls_s2);

            //转换成数字
            long ld_str1 = Convert.ToInt64(ls_str1);
            long ld_s2str = Convert.ToInt64(ls_s2str);

            int f;
            int s1len = ls_str1.Length;

            //计算key1 
            int ls1 = 0;
            // ls1 is the sum of the digits of ls_str1, so 307 gives 10; ls2 below does the same
            // for the fixed-key digits.
            for (f = 0; f < s1len; f++)
            {
                int ls_ls1 = Convert.ToInt16(ls_str1.Substring(f, 1));
                ls1 = ls1 + ls_ls1;
            }


            int s2len = ls_s2str.Length;
            int ls2 = 0;
            for (f = 0; f < s2len; f++)
            {
                int ls_ls2 = Convert.ToInt16(ls_s2str.Substring(f, 1));
                ls2 = ls2 + ls_ls2;
            }

            // With at most 16 digits and digit sums of at most 144, each product stays below about
            // 1.44e18, so their sum fits in a long.
            ls_str1keystr = Convert.ToString(ld_str1 * ls1 + ld_s2str * ls2).Trim();
            // Only the last six digits are kept, or the value is zero-padded: 1234567890 gives
            // 567890 and 1234 gives 001234.
            if (ls_str1keystr.Length > 6)
            {

                ls_keystr = ls_str1keystr.Substring(ls_str1keystr.Length - 6, 6);
            }
            else
            {
                ls_keystr = ls_str1keystr.PadLeft(6, '0');
            }

            return ls_keystr;
        }


        /// <summary>
        /// Performs the same digit mapping as f_encrypt_str, but is reachable internally for
        /// WX_Sn_Encrypt.
        /// </summary>
        internal static string f_encrypt_str2(string source_str, string as_key)
        {
            int li_i;
            int li_keylen = as_key.Length;

            int li_istr_char, li_jkey_char, ll_len;
            string ls_istr, ls_destr;
            int[] key_ascii = new int[li_keylen];

            for (li_i = li_keylen; li_i >= 1; li_i--)
            {
                // 取得KEY字符的ASCII码
                key_ascii[li_i - 1] = Convert.ToChar(as_key.Substring(li_i - 1, 1));
            }

            ll_len = source_str.Length;
            ls_destr = "";
            for (li_i = 1; li_i <= ll_len; li_i++)
            {
                //取得密码字符的ASCII
                li_istr_char = Convert.ToChar(source_str.Substring(li_i - 1, 1));
                //取得相应KEY字符的ASCII码
                li_jkey_char = key_ascii[(li_i - 1) % li_keylen];
                //相应字符的ASCII码 
                ls_istr = Convert.ToString(256 + li_jkey_char - li_istr_char).Trim();
                //生成新密码
                ls_destr += ls_istr.Substring(ls_istr.Length - 1, 1);
            }
            return ls_destr;
        }

        /// <summary>
        /// Each character becomes the last decimal digit of 256 plus the key character code minus
        /// the source character code, with the key repeated cyclically: source A (65) with key B
        /// (66) gives 257, so 7. The output has one digit per source character, and an empty key
        /// makes the modulo divide by zero.
        /// </summary>
        private static string f_encrypt_str(string source_str, string as_key)
        {
            int li_i;
            int li_keylen = as_key.Length;

            int li_istr_char, li_jkey_char, ll_len;
            string ls_istr, ls_destr;
            int[] key_ascii = new int[li_keylen];

            for (li_i = li_keylen; li_i >= 1; li_i--)
            {
                // 取得KEY字符的ASCII码
                key_ascii[li_i - 1] = Convert.ToChar(as_key.Substring(li_i - 1, 1));
            }

            ll_len = source_str.Length;
            ls_destr = "";
            for (li_i = 1; li_i <= ll_len; li_i++)
            {
                //取得密码字符的ASCII
                li_istr_char = Convert.ToChar(source_str.Substring(li_i - 1, 1));
                //取得相应KEY字符的ASCII码
                li_jkey_char = key_ascii[(li_i - 1) % li_keylen];
                //相应字符的ASCII码 
                ls_istr = Convert.ToString(256 + li_jkey_char - li_istr_char).Trim();
                //生成新密码
                ls_destr += ls_istr.Substring(ls_istr.Length - 1, 1);
            }
            return ls_destr;
        }

        public static string WX_Sn_Encrypt(string RandomSn)
        {
            // Strings shorter than 28 characters are returned unchanged; the length is checked
            // before full-width and ASCII semicolons and question marks are stripped.
            if (RandomSn.Length >= 28)
            {
                RandomSn = RandomSn.Replace("；", "").Replace("？", "").Replace(";", "").Replace("?", "");
                // The last eight characters of the stripped string serve as the key, so the result
                // is a digit string as long as the stripped input.
                RandomSn = EncryptHelper.f_encrypt_str2(RandomSn, RandomSn.Substring(RandomSn.Length - 8, 8));
            }
            return RandomSn;
        }

        /// <summary>
        /// 校验验证码
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public static string ValidateSig<T>(T req) where T : class, new()
        {
            return "";
        }
    }
}
