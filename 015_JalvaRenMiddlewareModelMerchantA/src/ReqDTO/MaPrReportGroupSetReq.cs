/*
 * Report group settings request keyed only by an operator id.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrReportGroupSetReq : BaseReq
    {
        public string OperId { get; set; }
    }
}
