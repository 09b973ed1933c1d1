/*
 * Extension conversions built on VarToStr. The number converters trim its text and parse it with
 * the invariant culture, so "." is the only decimal separator, and any failure yields 0.
 */
using System;
using System.Globalization;

namespace LordaTec.CommonUtil
{
    /// <summary>
    /// 值转换：数据库值（含null、DBNull）转为字符串、整数、浮点数，转换不了时取默认值
    /// </summary>
    public static class BaseUtil
    {
        /// <summary>
        /// 转字符串，null与DBNull为空串
        /// </summary>
        public static string VarToStr(this object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            return value.ToString();
        }

        /// <summary>
        /// 转整数，空值或非数字为0，小数取整数部分
        /// </summary>
        public static int VarToInt(this object value)
        {
            string str = VarToStr(value).Trim();
            int result;
            // Integer text is tried first; "12.7" fails here and falls through to the double path.
            if (int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            double d;
            // The range check keeps the cast from overflowing. "1e10" parses as a double but is
            // out of range, so the result is 0.
            if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d >= int.MinValue && d <= int.MaxValue)
            {
                // The cast truncates toward zero: 12.7 becomes 12 and -3.9 becomes -3.
                return (int)d;
            }
            return 0;
        }

        /// <summary>
        /// 转浮点数，空值或非数字为0
        /// </summary>
        public static double VarToFloat(this object value)
        {
            string str = VarToStr(value).Trim();
            double result;
            // The Float style allows a sign, a decimal point and an exponent but no group
            // separators, so "1,5" gives 0.
            if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return 0;
        }
    }
}
