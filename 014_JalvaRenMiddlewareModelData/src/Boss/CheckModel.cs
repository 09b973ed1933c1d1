namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 检测更新model
    /// </summary>
    public class CheckModel
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string VersionCode { set; get; }
        /// <summary>
        /// 企业标识
        /// </summary>
        public int? CustId { set; get; }
        /// <summary>
        /// 门店Id
        /// </summary>
        public string BranchNo { set; get; }
        /// <summary>
        /// 验客组号
        /// </summary>
        public string GroupSerialNo { set; get; }
    }
}
