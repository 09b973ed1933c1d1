namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 客户与门店登记信息(云端 ClientSync/SetCustBranchInfo 的请求、GetCustBranch 的应答)
    /// </summary>
    public class CustBranchInfo
    {
        public CustInfo CustInfo { get; set; }

        public BranchInfo BranchInfo { get; set; }

        /// <summary>
        /// 登记来源，例如总部门店同步为 "HQBrSync"
        /// </summary>
        public string OperSource { get; set; }
    }
}
