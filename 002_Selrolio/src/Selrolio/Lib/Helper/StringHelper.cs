using System.Text.RegularExpressions;

namespace Selrolio.Lib.Helper
{
    public static class StringHelper
    {
        /// <summary>
        /// 是否全部为数字
        /// </summary>
        public static bool IsNumber(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "^[0-9]+$");
        }
    }
}
