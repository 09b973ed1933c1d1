/*
 * Request that adds only a branch number string to the BaseReq fields.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetFreashPrBillCpReportBillReq : BaseReq
    {
        public string BranchNo { get; set; }//null=>0,"",enterBranchNo
    }
}
