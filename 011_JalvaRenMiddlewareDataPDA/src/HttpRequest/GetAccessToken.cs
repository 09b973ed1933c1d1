/*
 * Adds nothing beyond a constructor that forwards branchKey to the BaseHttpRequest constructor.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：取PDA访问令牌
    /// </summary>
    public class GetAccessToken : BaseHttpRequest
    {
        public GetAccessToken(string branchKey) : base(branchKey)
        {
        }
    }
}
