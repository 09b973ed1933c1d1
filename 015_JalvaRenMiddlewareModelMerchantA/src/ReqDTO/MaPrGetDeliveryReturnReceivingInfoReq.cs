/*
 * Fetches one delivery-return receiving sheet's information by its sheet number alone.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetDeliveryReturnReceivingInfoReq : BaseReq
    {
        /// <summary>
        /// Sheet号
        /// </summary>
        public string SheetNo { get; set; }
    }
}
