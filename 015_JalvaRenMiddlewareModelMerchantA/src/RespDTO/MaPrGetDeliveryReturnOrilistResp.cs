/*
 * Sheet header whose fifteen string members form the common core that the other Orilist and List
 * header types extend with VoucherNo and, in some, Memo.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 获取退货申请单集合
	/// </summary>
	public class MaPrGetDeliveryReturnOrilistResp
	{
		public string SheetNo { get; set; }
		public string BranchId { get; set; }
		public string BranchName { get; set; }
		public string BranchIdDb { get; set; }
		public string BranchNameDb { get; set; }
		public string SupNo { get; set; }
		public string SupName { get; set; }
		public string CustNo { get; set; }
		public string CustName { get; set; }
		public string OrderMan { get; set; }
		public string OperId { get; set; }
		public string OperDate { get; set; }
		/// <summary>
		/// TotalAmt is a string, so an absent total stays null rather than 0.
		/// </summary>
		public string TotalAmt { get; set; }
		public string ApproveFlag { get; set; }
		public string Status { get; set; }
	}
}
