namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 采购申请单审核验证
    /// </summary>
    public class GetFreashPrBillPsBranchReq : BaseReq
    {
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
    }
}
