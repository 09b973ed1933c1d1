/*
 * Delivery master query for one branch; `ApproveDate` is a string holding the approval start date,
 * not a `DateTime`.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetDeliveryMasterReq : BaseReq
    {
        /// <summary>
        /// 审核起始日期  
        /// </summary>
        public string ApproveDate { get; set; }

        /// <summary>
        /// t.BranchNo
        /// </summary>
        public string BranchNo { get; set; }
    }
}
