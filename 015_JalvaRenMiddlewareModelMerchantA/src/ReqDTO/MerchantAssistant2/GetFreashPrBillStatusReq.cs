namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 获取系统设置
    /// </summary>
    public class GetFreashPrBillStatusReq : BaseReq
    {
        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 波次号
        /// </summary>
        public string WaveNo { get; set; }
    }
}
