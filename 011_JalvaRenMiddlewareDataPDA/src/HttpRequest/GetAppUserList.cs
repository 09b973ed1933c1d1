/*
 * Declares no members of its own; branchKey goes straight to the BaseHttpRequest constructor.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：App用户列表
    /// </summary>
    public class GetAppUserList : BaseHttpRequest
    {
        public GetAppUserList(string branchKey) : base(branchKey)
        {
        }
    }
}
