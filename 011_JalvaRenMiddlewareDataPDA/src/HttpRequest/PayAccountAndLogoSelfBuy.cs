/*
 * Declares no members of its own; its single constructor hands branchKey unchanged to
 * BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：自助购收款账户与Logo
    /// </summary>
    public class PayAccountAndLogoSelfBuy : BaseHttpRequest
    {
        public PayAccountAndLogoSelfBuy(string branchKey) : base(branchKey)
        {
        }
    }
}
