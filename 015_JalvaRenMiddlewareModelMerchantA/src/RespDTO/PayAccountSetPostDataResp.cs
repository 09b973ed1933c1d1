/*
 * Payment account settings for one customer and branch: merchant id, code, key, refund password
 * and a default flag.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class PayAccountSetPostDataResp
    {
        public string PayId { get; set; }
        public int CustId { get; set; }
        public string BranchNo { get; set; }
        public string MchId { get; set; }
        public string MchCode { get; set; }
        public string MchKey { get; set; }
        public string RefundPwd { get; set; }
        public string IsDefault { get; set; }
    }
}
