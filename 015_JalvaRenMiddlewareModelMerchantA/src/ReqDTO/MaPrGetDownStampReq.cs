/*
 * Download-stamp queries keyed by table name. The second class narrows the query by branch,
 * template number and class id.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetDownStampReq : BaseReq
    {
        public string TableName { get; set; }
    }

    /// <summary>
    /// Extends the table-name lookup with branch, template and class filters.
    /// </summary>
    public class GetDownStampNewReq : BaseReq
    {
        public string TableName { get; set; }
        public string BranchNo { get; set; }
        public string TemplateNo { get; set; }
        public string ClassId { get; set; }
    }
}
