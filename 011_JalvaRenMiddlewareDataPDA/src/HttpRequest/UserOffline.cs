/*
 * Declares no members of its own; branchKey goes unchanged to BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：用户下线
    /// </summary>
    public class UserOffline : BaseHttpRequest
    {
        public UserOffline(string branchKey) : base(branchKey)
        {
        }
    }
}
