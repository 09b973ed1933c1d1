/*
 * Decrypts fields of a software authorisation table, choosing the method by product code. Codes in
 * the first list are decrypted by a native library with a fixed key, using the 64-bit or 32-bit
 * export according to process bitness. Codes in the second list go to EncryptHelper2.DecryptDES
 * with a key derived from the caller's flag, and any other code yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 解密软件版本授权表的字段
    /// </summary>
    public class SysSoftWareAuthDecryptHelper
    {
        /// <summary>
        /// IntPtr.Size is 8 only in a 64-bit process, and this flag decides which native library is
        /// called.
        /// </summary>
        private static bool is64bit = IntPtr.Size == 8;//标识当前服务器所运行程序位数是否是64位的

        /// <summary>
        /// 官方支持的动态链接库解密支持算法
        /// </summary>
        /// <param name="DecryptStr"></param>
        /// <param name="key"></param>
        /// <param name="DesStr"></param>
        /// <returns></returns>
        [DllImport("Encrypt_EEC.dll")]
        extern static int Decrypt_CY_Ext(string DecryptStr, string key, StringBuilder DesStr);


        #region 直接调用动态链接库解密，64位程序调用64位的动态链接库

        [DllImport("Encrypt_EEC64.dll")]
        extern static IntPtr Decrypt_CY(string DecryptStr, string key);

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="DecryptStr"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string Decrypt_LORVINIAErpOssCustId(string DecryptStr, string key)
        {
            if (is64bit)
            {
                // The 64-bit export returns a pointer to an ANSI string, which is copied here into
                // a managed string.
                return Marshal.PtrToStringAnsi(Decrypt_CY(DecryptStr, key));
            }
            // In a 32-bit process the native call writes into a caller-supplied buffer of capacity
            // 1000, and its int return value is not used.
            StringBuilder sb = new StringBuilder(1000);
            Decrypt_CY_Ext(DecryptStr, key, sb);
            return sb.ToString();
        }


        #endregion


        #region 使用官方提供的c#解密方式解密

        /// <summary>
        /// 官方提供的secretkey解密方式
        /// </summary>
        /// <param name="encryptString"></param>
        /// <param name="flag"></param>
        /// <param name="index">为0使用flag正序生成秘钥，为非零数字是倒序</param>
        /// <returns></returns>
        private static string DecryString(string encryptString, string flag, int index)
        {
            string key = ModifyEncryFlagByIndex(flag, index);
            return EncryptHelper2.DecryptDES(encryptString, key);
        }

        /// <summary>
        /// 修改flag为8个字符，使用下划线补位
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private static string ModifyEncryFlagByIndex(string flag, int index)
        {
            // The flag always comes out as exactly eight characters: abc becomes _____abc, and
            // abcdefghij is cut to abcdefgh.
            string key = flag.PadLeft(8, '_');
            if (key.Length > 8)
            {
                key = key.Substring(0, 8);
            }
            // Any non-zero index reverses the key, so _____abc becomes cba_____.
            if (index != 0)
            {
                IEnumerable<char> temp = key.Reverse();
                string tempkey = "";
                foreach (char item in temp)
                {
                    tempkey += item.ToString();
                }
                key = tempkey;

            }
            return key;
        }

        #endregion

        /// <summary>
        /// 按产品编号解密软件授权表字段
        /// </summary>
        /// <param name="productCode">产品编号</param>
        /// <param name="value">加密字符</param>
        /// <param name="encryKey">秘钥</param>
        /// <param name="encryIndex">是否倒序处理秘钥</param>
        /// <returns></returns>
        public static string DecryGarvoVioAuthTableByProduct(string productCode, string value, string encryKey, int encryIndex)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            // Wrapping productCode in commas forces a whole-entry match: 2 finds ,2, while 7 does
            // not match inside ,27,, and a null code becomes ,, and falls through to null.
            if (",0,26,5,24,2,27,6,".Contains("," + productCode + ","))
            {
                // encryKey and encryIndex play no part for these product codes.
                return Decrypt_LORVINIAErpOssCustId(value, "DECRYPT_KEY_PLACEHOLDER");
            }
            else if (",4,18,15,21,19,29,1,28,".Contains("," + productCode + ","))
            {
                return DecryString(value, encryKey, encryIndex);
            }
            else
            {
                return null;
            }
        }
    }
}
