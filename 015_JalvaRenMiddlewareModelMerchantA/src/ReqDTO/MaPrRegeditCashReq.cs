/*
 * Register-cash request carrying only a device IMEI beyond what BaseReq holds.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrRegeditCashReq : BaseReq
    {
        public string IMEI { get; set; }
    }
}
