/*
 * Holds no logic; its single constructor forwards branchKey to the BaseHttpRequest base
 * constructor.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 云端接口：取京东到家订单
    /// </summary>
    public class GetJDSaleOrder : BaseHttpRequest
    {
        public GetJDSaleOrder(string branchKey) : base(branchKey)
        {
        }
    }
}
