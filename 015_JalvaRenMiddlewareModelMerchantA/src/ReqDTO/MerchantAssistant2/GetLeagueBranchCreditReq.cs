/*
 * Request naming an operator, a branch and a DbranchNo branch, all sent as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetLeagueBranchCreditReq : BaseReq
    {
        public string OperId { get; set; }
        public string BranchNo { get; set; }
        public string DbranchNo { get; set; }
    }
}
