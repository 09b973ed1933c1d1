/*
 * Request naming a customer and a branch, both as strings, on top of BaseReq.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetAppDBStatusReq : BaseReq
    {
        public string CustId { get; set; }
        public string BranchNo { get; set; }
    }
}
