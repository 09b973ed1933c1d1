/*
 * Requests cloud branch info through the action named after this class.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：云商门店信息
    /// </summary>
    public class BranchInfo : BaseHttpRequest
    {
        public BranchInfo(string branchKey) : base(branchKey)
        {
        }
    }
}
