/*
 * Per-store switches keyed by merchant number and store number; a new one is enabled and not
 * selected.
 */
namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 门店运行设置："1" 启用/选中，"0" 停用/未选中
    /// </summary>
    public class CustSetModel
    {
        public int CustId { get; set; }
        public string BranchNo { get; set; }
        public string IsEnable { get; set; } = "1";
        public string IsSelect { get; set; } = "0";
    }
}
