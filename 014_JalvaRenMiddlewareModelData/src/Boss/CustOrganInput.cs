namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// Status is nullable, so a caller can leave it unset. The comment on Status gives 1 as enabled
    /// and 0 as not enabled.
    /// </summary>
    public class CustOrganInput
    {
        /// <summary>
        /// 企业 Id
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 机构授权号
        /// </summary>
        public string OrganNo { get; set; }
        /// <summary>
        /// 企业授权名称    创建组织可以修改
        /// </summary>
        public string OrganName { get; set; }
        /// <summary>
        /// 授权状态   1:启用  0：未启用
        /// </summary>
        public int? Status { get; set; }
    }
}
