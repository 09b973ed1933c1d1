namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 对账报表生成ExeCL
    /// </summary>
    public class GetFreashPrBillCpReportReq : BaseReq
    {
        /// <summary> 
        /// 单据号 
        /// </summary> 
        public string SheetNo { get; set; }
    }
}
