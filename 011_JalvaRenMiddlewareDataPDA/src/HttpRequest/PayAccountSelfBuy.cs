/*
 * Holds no logic of its own; branchKey goes unchanged to the BaseHttpRequest constructor.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：自助购收款账户
    /// </summary>
    public class PayAccountSelfBuy : BaseHttpRequest
    {
        public PayAccountSelfBuy(string branchKey) : base(branchKey)
        {
        }
    }
}
