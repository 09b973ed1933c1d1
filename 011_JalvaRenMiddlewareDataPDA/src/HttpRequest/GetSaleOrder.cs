/*
 * Adds nothing beyond a constructor that hands branchKey to the BaseHttpRequest constructor.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：取小程序订单
    /// </summary>
    public class GetSaleOrder : BaseHttpRequest
    {
        public GetSaleOrder(string branchKey) : base(branchKey)
        {
        }
    }
}
