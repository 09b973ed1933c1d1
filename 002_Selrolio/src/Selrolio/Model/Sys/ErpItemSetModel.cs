namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 一个 ERP 产品的设置（Config\ErpItemSet.json）：显示信息及读取业务库的 SQL。
    /// 各 SQL 项为 010 SqlScript.SqlCmd 中脚本的名称（如 SelectBranchNo），空为该产品没有此 SQL
    /// </summary>
    public class ErpItemSetModel
    {
        public int ProductItemType { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string ProductIconUrl { get; set; }
        /// <summary>
        /// 判断业务库是否为本产品：返回一行即匹配
        /// </summary>
        public string CheckVersionSql { get; set; }
        public string QueryOfflineBranchInfoSql { get; set; }
        public string SelectBranchNoSql { get; set; }
        public string SelectBranchTypeSql { get; set; }
        public string SelectCustNameSql { get; set; }
        public string SelectOrganNoSql { get; set; }
        /// <summary>
        /// 写入并返回序列号，脚本中的 '{0}' 为新生成的序列号（以参数 @SerialNo 传入）
        /// </summary>
        public string InsertUpdateSeriaNoSql { get; set; }
        /// <summary>
        /// 登记助手运行状态，参数 @Status、@Rolled
        /// </summary>
        public string InsertUpdateAssistanRunSql { get; set; }
    }
}
