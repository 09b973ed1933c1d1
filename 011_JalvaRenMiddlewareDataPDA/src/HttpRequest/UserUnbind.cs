/*
 * Adds nothing beyond a constructor that forwards branchKey to BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：用户解绑设备
    /// </summary>
    public class UserUnbind : BaseHttpRequest
    {
        public UserUnbind(string branchKey) : base(branchKey)
        {
        }
    }
}
