/*
 * Extension methods that round decimals; Covert2, Covert3 and Covert4 each forward to Covert1 with
 * a fixed number of places.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA.Utils
{
    /// <summary>
    /// 金额、数量的小数位处理（四舍五入）
    /// </summary>
    public static class DecimalHelper
    {
        /// <summary>
        /// 保留指定位小数
        /// </summary>
        public static decimal Covert1(this decimal value, int decimals)
        {
            // AwayFromZero sends midpoints outward, e.g. 2.345 gives 2.35 and -2.345 gives -2.35,
            // where the default banker's rounding would give 2.34; decimals outside 0 to 28
            // throws.
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 保留两位小数
        /// </summary>
        public static decimal Covert2(this decimal value)
        {
            return Covert1(value, 2);
        }

        /// <summary>
        /// 保留三位小数
        /// </summary>
        public static decimal Covert3(this decimal value)
        {
            return Covert1(value, 3);
        }

        /// <summary>
        /// 保留四位小数
        /// </summary>
        public static decimal Covert4(this decimal value)
        {
            return Covert1(value, 4);
        }
    }
}
