/*
 * Filter request with begin and end dates, an operator and a customer number, all held as unparsed
 * strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetSalesOriListReq : BaseReq
    {
        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string OperId { get; set; }

        public string CustNo { get; set; }
    }
}
