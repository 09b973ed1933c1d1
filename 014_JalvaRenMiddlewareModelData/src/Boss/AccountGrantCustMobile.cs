namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// One mobile-number grant for an account at a branch.
    /// </summary>
    public class AccountGrantCustMobile
    {
        /// <summary>
        /// 序列
        /// </summary>
        public int AccountId { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 授权类型(0-手机号授权 1-账号授权)
        /// </summary>
        public string GrantType { get; set; }
        /// <summary>
        /// 连锁客户编号
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 仓库门店编号
        /// </summary>
        public string BranchId { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
    }
}
