namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 采购申请生成订单
    /// </summary>
    public class InsertFreashPrBillPrReq : BaseReq
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 波次号
        /// </summary>
        public string WaveNo { get; set; }
    }
}
