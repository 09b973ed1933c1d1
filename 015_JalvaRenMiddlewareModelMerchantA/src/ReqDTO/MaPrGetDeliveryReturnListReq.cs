using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Delivery-return list. Dates are text.
    /// </summary>
    public class MaPrGetDeliveryReturnListReq : BaseReq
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
        /// 操作员编号
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 创建门店
        /// </summary>
        public string BranchNo { get; set; }
    }
}
