/*
 * Approves one delivery sheet, identified by its sheet number, on behalf of the given operator id.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrApproveDeliveryReq : BaseReq
    {
        public string OperId { get; set; }

        public string SheetNo { get; set; }
    }
}
