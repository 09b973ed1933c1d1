/*
 * Share request carrying an order type and number together with an auth string and a timestamp,
 * all as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class OrderShareReq : BaseReq
    {
        public string OrderType { get; set; }
        public string OrderNo { get; set; }
        public string Auth { get; set; }
        public string Timestamp { get; set; }
    }
}
