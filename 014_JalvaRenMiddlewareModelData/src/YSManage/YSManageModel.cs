namespace JalvaRen.Middleware.Model.Data.YSManage
{
    /// <summary>
    /// 云商管理分页查询参数
    /// </summary>
    public class YSManageModel
    {
        /// <summary>
        /// 门店名称（模糊查询，空为全部）
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 当前页（从1开始）
        /// </summary>
        public int CurrentPage { get; set; }
    }
}
