/*
 * Request for the payment of one sale ticket, keyed by its sheet number.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class GetSaleTicketPayReq : BaseReq
    { 
        public string SheetNo { get; set; }
    }
}
