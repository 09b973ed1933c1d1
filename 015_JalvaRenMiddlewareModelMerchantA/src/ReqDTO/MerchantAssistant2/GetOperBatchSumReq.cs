/*
 * Request for an operator's batch sum on one date in one branch. The date is sent as a string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetOperBatchSumReq : BaseReq
    {
        public string BranchId { get; set; }/*旧密钥：0*/
        public string OperDate { get; set; }
        public string OperId { get; set; }
    }
}
