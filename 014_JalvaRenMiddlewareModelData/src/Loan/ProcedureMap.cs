namespace JalvaRen.Middleware.Model.Data.Loan
{
    /// <summary>
    /// 存储过程映射实体对象
    /// </summary>
    public class ProcedureMap
    {
        /// <summary>
        /// 生成的客化单据类型
        /// </summary>
        public string DataType { get; set; }

        /// <summary>
        /// 要执行的存储过程名称
        /// </summary>
        public string ProcedureName { get; set; }

        /// <summary>
        /// 客化文件存放的路径（客化文件为 路径/文件前缀_客化文件唯一编码.DAT）
        /// </summary>
        public string FilePrefix { get; set; }

        /// <summary>
        /// 数据的生成方式（false:单个文档生成 true:按门店生成）
        /// </summary>
        public bool NeedSeparate { get; set; }
    }
}
