namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取退货单
    /// </summary>
    public class GetReturnBillReq : BaseReq
    {
        /// <summary>
        /// 交易流水号
        /// </summary>
        public string FlowNo { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchId { get; set; }
    }
}
