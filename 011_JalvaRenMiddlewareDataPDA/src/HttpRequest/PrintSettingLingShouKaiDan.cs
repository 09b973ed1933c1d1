/*
 * Declares no members of its own; its one constructor passes branchKey unchanged to
 * BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：零售开单打印设置
    /// </summary>
    public class PrintSettingLingShouKaiDan : BaseHttpRequest
    {
        public PrintSettingLingShouKaiDan(string branchKey) : base(branchKey)
        {
        }
    }
}
