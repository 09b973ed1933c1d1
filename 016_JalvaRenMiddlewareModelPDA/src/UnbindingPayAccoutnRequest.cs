namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 解绑门店支付账户请求对象
    /// </summary>
    public class UnbindingPayAccoutnRequest
    {
        /// <summary>
        /// CustId
        /// </summary>
        public int CustId { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }
    }
}
