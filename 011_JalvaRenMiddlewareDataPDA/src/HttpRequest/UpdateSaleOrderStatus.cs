/*
 * Declares no members of its own; its one constructor forwards branchKey unchanged to the
 * BaseHttpRequest constructor.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：更新小程序订单状态
    /// </summary>
    public class UpdateSaleOrderStatus : BaseHttpRequest
    {
        public UpdateSaleOrderStatus(string branchKey) : base(branchKey)
        {
        }
    }
}
