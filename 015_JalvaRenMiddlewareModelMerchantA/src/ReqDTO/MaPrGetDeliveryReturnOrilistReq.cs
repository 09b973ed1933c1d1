/*
 * Original-list query for delivery returns, bounded by string begin and end dates and tied to an
 * operator id.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetDeliveryReturnOrilistReq : BaseReq
    {


        public string BeginDate { get; set; }

        public string EndDate { get; set; }

        public string OperId { get; set; }


    }
}
