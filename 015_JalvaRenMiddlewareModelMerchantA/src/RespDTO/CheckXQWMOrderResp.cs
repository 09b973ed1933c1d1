/*
 * Order check result: success flag and error message.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// 门店供货票订单接口返回对象
    /// </summary>
    public class CheckXQWMOrderResp
    {
        /// <summary>
        /// A string, not a bool.
        /// </summary>
        public string IsSuccess { get; set; }

        public string ErrMsg { get; set; }
    }
}
