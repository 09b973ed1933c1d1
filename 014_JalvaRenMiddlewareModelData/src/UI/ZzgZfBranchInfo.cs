namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 门店基础资料
    /// </summary>
    public class ZzgZfBranchInfo
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 上级门店编码
        /// </summary>
        public string d_branchno { get; set; }
    }
}
