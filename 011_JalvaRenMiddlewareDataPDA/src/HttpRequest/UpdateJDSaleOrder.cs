/*
 * Adds nothing beyond a constructor that passes branchKey unchanged to BaseHttpRequest.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：更新京东到家订单
    /// </summary>
    public class UpdateJDSaleOrder : BaseHttpRequest
    {
        public UpdateJDSaleOrder(string branchKey) : base(branchKey)
        {
        }
    }
}
