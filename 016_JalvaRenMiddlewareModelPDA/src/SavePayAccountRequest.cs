namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 保存支付商户请求对象
    /// </summary>
    public class SavePayAccountRequest
    {
        /// <summary>
        /// cust id
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 营业点编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 商户ID
        /// </summary>
        public string MchId { get; set; }
        /// <summary>
        /// 商户编码
        /// </summary>
        public string MchCode { get; set; }
        /// <summary>
        /// 密钥
        /// </summary>
        public string MchKey { get; set; }
        /// <summary>
        /// 退货密码
        /// </summary>
        public string RefundPwd { get; set; }
    }
}
