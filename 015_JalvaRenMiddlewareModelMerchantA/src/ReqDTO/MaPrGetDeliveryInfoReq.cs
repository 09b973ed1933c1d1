/*
 * Fetches one delivery sheet's information by its sheet number.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetDeliveryInfoReq : BaseReq
    {
        /// <summary>
        /// Sheet号
        /// </summary>
        public string SheetNo { get; set; }
    }
}
