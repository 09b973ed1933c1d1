/*
 * Original-list query for delivery receiving, bounded by string begin and end dates and tied to an
 * operator.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetDeliveryReceivingOrilistReq : BaseReq
    {
        /// <summary>
        /// 开始日期 
        /// </summary>
        public string BeginDate { get; set; }

        /// <summary>
        /// 结束日期 
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// The operator id is a string like the date bounds; nothing here checks its format.
        /// </summary>
        public string OperId { get; set; }


    }
}
