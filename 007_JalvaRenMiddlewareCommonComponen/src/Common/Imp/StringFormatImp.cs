/*
 * An extension method parses a trimmed string as an int and falls back to a caller-given default.
 */
namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 字符串格式转换
    /// </summary>
    public static class StringFormatImp
    {
        /// <summary>
        /// 转为整数，空或不是整数时返回defaultVal
        /// </summary>
        public static int StrToInt(this string value, int defaultVal)
        {
            int result;
            // A null value stays null, and TryParse rejects it. " 42 " gives 42, while "4.2" gives
            // defaultVal.
            return int.TryParse(value == null ? null : value.Trim(), out result) ? result : defaultVal;
        }
    }
}
