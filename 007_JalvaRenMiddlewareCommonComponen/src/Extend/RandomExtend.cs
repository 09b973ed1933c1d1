/*
 * Extends Random with methods that build random strings of a requested length. Each position is
 * picked uniformly and independently from a fixed alphabet: digits only, or letters and digits
 * plus optional extra symbols. The strings come from System.Random, which is not a cryptographic
 * generator.
 */
using System;
using System.Linq;

namespace JalvaRen.Middleware.Common.Component.Extend
{
    /// <summary>
    /// Random扩展类
    /// </summary>
    public static class RandomExtend
    {
        /// <summary>
        /// 返回纯数字的随机字符串
        /// </summary>
        /// <param name="random"></param>
        /// <param name="length">长度</param>
        /// <returns></returns>
        public static string NextNumberString(this Random random, int length)
        {
            // A length of zero returns an empty string.
            if (length < 0) throw new ArgumentOutOfRangeException("length");

            var randomChars = "0123456789".ToArray();

            var chars = "";
            for (int i = 0; i < length; i++)
            {
                // random.Next(10) yields 0 to 9, so each position is an independent digit, and
                // leading zeros can occur.
                chars += randomChars[random.Next(randomChars.Length)];
            }

            return chars;
        }

        /// <summary>
        /// 返回字母数字混合的随机字符串
        /// </summary>
        /// <param name="random"></param>
        /// <param name="length">长度</param>
        /// <param name="customSymbols">自定义符号</param>
        /// <returns></returns>
        public static string NextString(this Random random, int length, params char[] customSymbols)
        {
            if (length < 0) throw new ArgumentOutOfRangeException("length");

            var randomChars = "abcdefghijklmnopqrstuvwxyz0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToArray();

            if (customSymbols != null && customSymbols.Count() > 0)
            {
                // Distinct drops symbols that repeat or are already in the alphabet, so each
                // character keeps equal weight. For example, passing '-' twice gives 62 + 1 = 63
                // choices.
                randomChars = randomChars.Concat(customSymbols).Distinct().ToArray();
            }

            var chars = "";
            for (int i = 0; i < length; i++)
            {
                chars += randomChars[random.Next(randomChars.Length)];
            }

            return chars;
        }
    }
}
