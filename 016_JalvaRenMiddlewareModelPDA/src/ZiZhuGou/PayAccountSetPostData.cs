/*
 * Self-checkout pay-account setting for a customer's branch, holding the merchant id, code, key
 * and refund password; the subclass adds only the customer logo.
 */
namespace JalvaRen.Middleware.Model.PDA.ZiZhuGou
{
    /// <summary>
    /// 自助购支付账户设置（总部返回）
    /// </summary>
    public class PayAccountSetPostData
    {
        public string PayId { get; set; }
        public int CustId { get; set; }
        public string BranchNo { get; set; }
        public string MchId { get; set; }
        public string MchCode { get; set; }
        public string MchKey { get; set; }
        public string RefundPwd { get; set; }
        /// <summary>
        /// IsDefault is a string, not a bool, so callers compare its text.
        /// </summary>
        public string IsDefault { get; set; }
    }

    /// <summary>
    /// 自助购支付账户设置及商户logo
    /// </summary>
    public class PayAccountSetPostDataAndLogo : PayAccountSetPostData
    {
        /// <summary>
        /// 商户logo
        /// </summary>
        public string CustLogo { get; set; }
    }
}
