/*
 * Adds nothing beyond a constructor that forwards branchKey to the BaseHttpRequest constructor.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：收款码设置
    /// </summary>
    public class PayAccountCode : BaseHttpRequest
    {
        public PayAccountCode(string branchKey) : base(branchKey)
        {
        }
    }
}
