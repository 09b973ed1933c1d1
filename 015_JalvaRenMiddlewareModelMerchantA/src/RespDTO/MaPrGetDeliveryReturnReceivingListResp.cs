/*
 * Sheet header with the same seventeen members as MaPrGetDeliveryReturnListResp, but with
 * VoucherNo placed before Status.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 配送退货收货单
	/// </summary>
	public class MaPrGetDeliveryReturnReceivingListResp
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
		public string TotalAmt { get; set; }
		public string ApproveFlag { get; set; }
		public string VoucherNo { get; set; }
		public string Status { get; set; }
		/// <summary>
		/// Memo is the only member beyond MaPrGetDeliveryReceivingOrilistResp, whose sixteen
		/// members this type shares in the same order.
		/// </summary>
		public string Memo { get; set; }
	}
}
