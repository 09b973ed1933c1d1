namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取退货信息明细
    /// XML00058
    /// </summary>
    public class GetReturnBillDetailReq : BaseReq
    {
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string FlowNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchId { get; set; }
    }
}
