/*
 * Settings for one store under a merchant: identity, contact, serial number and its own database
 * connection string.
 */
namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 门店配置
    /// </summary>
    public class CustConfigBrsModel
    {
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
        public string BranchType { get; set; }
        public string Mobile { get; set; }
        public string ShopAddress { get; set; }
        public string BranchDescription { get; set; }
        public string SerialNo { get; set; }
        public string SqlConStr { get; set; }
        /// <summary>
        /// 门店运行设置（启用、选中）
        /// </summary>
        public CustSetModel CustSet { get; set; } = new CustSetModel();
    }
}
