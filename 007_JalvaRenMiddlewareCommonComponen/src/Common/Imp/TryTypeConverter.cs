/*
 * Parses strings to int or long and returns the caller's default when the text is null, not a
 * number, or out of range.
 */
namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 字符串转数值，转换不了时返回默认值
    /// </summary>
    public class TryTypeConverter
    {
        public static int StringToInt(string value, int defaultVal)
        {
            int result;
            return int.TryParse(value, out result) ? result : defaultVal;
        }

        public static long StringToLong(string value, long defaultVal)
        {
            long result;
            // A value beyond the long range, such as "9223372036854775808", also yields
            // defaultVal.
            return long.TryParse(value, out result) ? result : defaultVal;
        }
    }
}
