/*
 * Store details read from the business database: number, name, phone and address.
 */
namespace Selrolio.Model.Erp
{
    /// <summary>
    /// 业务库中的门店信息
    /// </summary>
    public class OfflineBranchInfo
    {
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
        public string BranchTel { get; set; }
        public string BranchAddres { get; set; }
    }
}
