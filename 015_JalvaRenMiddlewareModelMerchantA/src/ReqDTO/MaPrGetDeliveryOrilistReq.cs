/*
 * Original-list query for deliveries bounded by string begin and end dates and tied to an operator
 * id.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetDeliveryOrilistReq : BaseReq
    {
        public string BeginDate { get; set; }

        public string EndDate { get; set; }
        /// <summary>
        /// 0检查提货单是否存在 OK：可以提货NO：超出范围提货 C前端做判断  
        /// </summary>
        public string OperId { get; set; }


    }
}
