namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 对账报表列表
    /// </summary>
    public class GetFreashPrBillCpReportListReq : BaseReq { }
}
