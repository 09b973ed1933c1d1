/*
 * Request identifying one bill by its sheet number string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockGetUseBillInfoReq : BaseReq
    {
        public string SheetNo { get; set; }
    }
}
