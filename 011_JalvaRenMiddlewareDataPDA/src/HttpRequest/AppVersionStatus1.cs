/*
 * Calls the cloud action AppVersionStatus1, since the base Action uses the class name.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：App版本状态校验
    /// </summary>
    public class AppVersionStatus1 : BaseHttpRequest
    {
        public AppVersionStatus1(string branchKey) : base(branchKey)
        {
        }
    }
}
