namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 获取门店信息（跨服）
    /// </summary>
    public class BranchInfoV1Model
    {
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { set; get; }
        /// <summary>
        /// 门店法人
        /// </summary>
        public string ContractName { set; get; }
        /// <summary>
        /// 门店地址
        /// </summary>
        public string BranchAddres { set; get; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string BranchTel { set; get; }
    }
}
