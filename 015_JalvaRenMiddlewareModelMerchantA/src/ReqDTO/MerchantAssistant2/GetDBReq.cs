/*
 * Request naming a customer and a branch as strings, the same shape as GetAppDBStatusReq.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetDBReq : BaseReq
    {
        public string CustId { get; set; }
        public string BranchNo { get; set; }
    }
}
