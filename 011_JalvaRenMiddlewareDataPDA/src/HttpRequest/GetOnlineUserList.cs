/*
 * Declares no members of its own; the constructor passes branchKey on to BaseHttpRequest
 * unchanged.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：在线用户列表
    /// </summary>
    public class GetOnlineUserList : BaseHttpRequest
    {
        public GetOnlineUserList(string branchKey) : base(branchKey)
        {
        }
    }
}
