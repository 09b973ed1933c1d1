/*
 * Request pairing an operator id with the sheet number it acts on.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockApproveBillReq : BaseReq
    {
        public string OperId { get; set; }
        public string SheetNo { get; set; }
    }
}
