namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 保存会员配置请求对象
    /// </summary>
    public class SaveVipConfigRequest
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
        /// 会员编码
        /// </summary>
        public string VipNo { get; set; }
    }
}
