namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// This record has no numeric CustId. BranchId is a string, so callers must match branches by
    /// text.
    /// </summary>
    public class BranchInfoModel
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public string BranchId { set; get; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { set; get; }
        /// <summary>
        /// 门店类别
        /// </summary>
        public string BranchType { set; get; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string ContactPhone { set; get; }
        /// <summary>
        /// 门店地址
        /// </summary>
        public string BranchAddress { set; get; }
        /// <summary>
        /// 门店介绍
        /// </summary>
        public string BranchDescription { set; get; }
        /// <summary>
        /// ERP门店类型
        /// </summary>
        public string ErpBranchType { set; get; }

    }
}
