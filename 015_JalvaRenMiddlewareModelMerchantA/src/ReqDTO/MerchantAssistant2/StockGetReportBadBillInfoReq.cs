/*
 * Request keyed by a single sheet number string, beyond BaseReq.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockGetReportBadBillInfoReq : BaseReq
    {
        public string SheetNo { get; set; }
    }
}
