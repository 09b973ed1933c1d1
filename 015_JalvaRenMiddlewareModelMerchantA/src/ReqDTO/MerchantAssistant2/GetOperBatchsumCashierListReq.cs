/*
 * Request for a list by branch and operator, with ShowAll sent as a string flag.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetOperBatchsumCashierListReq : BaseReq
    {
        public string BranchId { get; set; }/* 旧密钥传0 */
        public string OperId { get; set; }
        public string ShowAll { get; set; }
    }
}
