/*
 * Request for a brief sheet list, chosen by SheetType and OrderType strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockSheetBriefListReq : BaseReq
    {
        public string SheetType { get; set; }
        public string OrderType { get; set; }
    }
}
