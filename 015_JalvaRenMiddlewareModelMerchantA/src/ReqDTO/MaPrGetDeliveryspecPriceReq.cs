/*
 * Delivery special-price query for one branch id, with a row version.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetDeliveryspecPriceReq : BaseReq
    {
        public string RowVersion { get; set; }

        public string BranchId { get; set; }
    }
}
