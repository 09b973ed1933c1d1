/*
 * Approves one delivery-return sheet by sheet number, with `OperId` giving the operator performing
 * the approval.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrApproveDeliveryReturnReq : BaseReq
    {
        public string SheetNo { get; set; }
        /// <summary>
        /// 操作员编号
        /// 传入的操作员编号
        /// </summary>
        public string OperId { get; set; }
    }
}
