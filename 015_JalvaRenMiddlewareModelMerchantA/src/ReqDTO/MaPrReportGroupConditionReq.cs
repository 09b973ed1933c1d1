/*
 * Request naming a report group and a report within that group.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrReportGroupConditionReq : BaseReq
    {
        public string ReportGroupName { get; set; }

        public string ReportName { get; set; }
    }
}
