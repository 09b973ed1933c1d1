/*
 * Row with a sheet's setup fields (range, department, CheckCls, branch, use flag and date), plus
 * BranchName, OperRangeName and OperRangeCheckCls as extra text columns.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetCheckInitResp
	{
		public string SheetNo { get; set; }
		public string OperRange { get; set; }
		public string DeptNo { get; set; }
		public string CheckCls { get; set; }
		public string CheckBranchId { get; set; }
		public string UseFlag { get; set; }
		public string OperDate { get; set; }
		public string BranchName { get; set; }
		public string OperRangeName { get; set; }
		public string OperRangeCheckCls { get; set; }
	}
}
