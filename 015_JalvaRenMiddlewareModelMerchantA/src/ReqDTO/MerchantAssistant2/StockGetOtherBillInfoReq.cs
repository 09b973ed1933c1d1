/*
 * Request keyed only by a sheet number string, on top of the BaseReq fields.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockGetOtherBillInfoReq : BaseReq
    {
        public string SheetNo { get; set; }
    }
}
