/*
 * Holds no logic; the constructor passes branchKey straight to BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：收款账户
    /// </summary>
    public class PayAccount : BaseHttpRequest
    {
        public PayAccount(string branchKey) : base(branchKey)
        {
        }
    }
}
