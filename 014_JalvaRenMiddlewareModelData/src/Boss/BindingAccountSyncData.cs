namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 绑定账号
    /// </summary>
    public class BindingAccountSyncData
    {
        /// <summary>
        /// 企业标识
        /// </summary>
        public int? CustId { set; get; }
        /// <summary>
        /// 账号
        /// </summary>
        public string BindingId { set; get; }
        /// <summary>
        /// 密码
        /// </summary>
        public string BindingPwd { set; get; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string BindingName { set; get; }
        /// <summary>
        /// 绑定角色
        /// </summary>
        public string BindingRole { set; get; }
        /// <summary>
        /// 详细信息
        /// </summary>
        public string Memo { set; get; }
    }
}
