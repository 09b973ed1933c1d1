/*
 * Keys a record by a PayId string and CustId, with merchant id, code and key, a refund password,
 * and IsDefault held as a string rather than a bool.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class payaccount
	{
        public string PayId { get; set; }
        public int CustId { get; set; }
        public string MchId { get; set; }
        public string MchCode { get; set; }
        public string MchKey { get; set; }
        public string RefundPwd { get; set; }
        public string IsDefault { get; set; }
    }
}
