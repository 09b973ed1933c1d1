namespace JalvaRen.Middleware.StartUp
{
    /// <summary>
    /// 助手相关设置的传输对象
    /// </summary>
    public class ERPYunShangZhuShouTransDTO
    {
        /// <summary>
        /// 数据据库连接
        /// </summary>
        public string DataSource { get; set; }

        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DataBaseName { get; set; }

        /// <summary>
        /// 产品标记
        /// </summary>
        public string ProductNo { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// 分支机构名称
        /// </summary>
        public string BranchName { get; set; }
    }
}
