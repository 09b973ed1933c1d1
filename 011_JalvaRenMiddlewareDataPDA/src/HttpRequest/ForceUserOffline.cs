/*
 * Declares no members of its own; its constructor passes branchKey unchanged to BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：强制用户下线
    /// </summary>
    public class ForceUserOffline : BaseHttpRequest
    {
        public ForceUserOffline(string branchKey) : base(branchKey)
        {
        }
    }
}
