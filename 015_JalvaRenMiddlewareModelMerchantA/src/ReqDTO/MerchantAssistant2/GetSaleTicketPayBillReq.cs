/*
 * Request for sale ticket payment bills between StartDate and EndDate, filtered by customer number
 * and operator.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetSaleTicketPayBillReq : BaseReq
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string CustNo { get; set; }
        public string OperId { get; set; }
    }
}
