/*
 * Checks and names store type codes.
 */
namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 门店类型代码：0 总部，1 直营店，2 加盟店，3 单店
    /// </summary>
    public static class BranchType
    {
        public const string HQ = "0";
        public const string Direct = "1";
        public const string Join = "2";
        public const string Single = "3";

        public static bool IsBranchTypeHQOrSingle(string branchType)
        {
            // Trimming lets " 3 " count as a single store; null gives false.
            var t = branchType?.Trim();
            return t == HQ || t == Single;
        }

        public static string ToBranchTypeName(string branchType)
        {
            switch (branchType?.Trim())
            {
                case HQ: return "总部";
                case Direct: return "直营店";
                case Join: return "加盟店";
                case Single: return "单店";
                // Unknown codes and null come back as passed and untrimmed, e.g. " 9" returns " 9"
                // while " 1" returns the direct store name.
                default: return branchType;
            }
        }
    }
}
