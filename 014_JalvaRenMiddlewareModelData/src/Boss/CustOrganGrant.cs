namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// Id is an int flow number. OrganId and OrganNo are strings and are set independently.
    /// </summary>
    public class CustOrganGrant
    {
        /// <summary>
        /// 授权流水Id 
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 企业 Id
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 机构ID
        /// </summary>
        public string OrganId { get; set; }
        /// <summary>
        /// 机构授权号
        /// </summary>
        public string OrganNo { get; set; }
        /// <summary>
        /// 机构名称
        /// </summary>
        public string OrganName { get; set; }
    }
}
