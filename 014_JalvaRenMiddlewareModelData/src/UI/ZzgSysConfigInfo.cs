namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 租赁管理系统配置类
    /// </summary>
    public class ZzgSysConfigInfo
    {
        /// <summary>
        /// ID编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
    }
}
