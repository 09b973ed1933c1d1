/*
 * Discards one sales order, identified by its sheet number, on behalf of the given operator.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrDiscardSalesOrderReq : BaseReq
    {
        public string OperId { get; set; }

        public string SheetNo { get; set; }
    }
}
