/*
 * Sheet header with date, ApproveFlag, Memo, operator name, ApproveDate, ExecuteDate, order person
 * name, and Branch and BranchDisplay values with a display name.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetPriceadjustmentListResp
	{
		public string SheetNo { get; set; }
		public string OperDate { get; set; }
		public string ApproveFlag { get; set; }
		public string Memo { get; set; }
		public string OperName { get; set; }
		public string ApproveDate { get; set; }
		/// <summary>
		/// Branch and BranchDisplay are plain strings, and the dates above and below are text too.
		/// </summary>
		public string Branch { get; set; }
		public string BranchDisplay { get; set; }
		public string ExecuteDate { get; set; }
		public string OrderManName { get; set; }
		public string BranchDisplayName { get; set; }
	}
}
