/*
 * Sheet header that matches MaPrGetDeliveryReturnOrilistResp member for member, plus a VoucherNo
 * placed before Status.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 获取配送收货单集合
	/// </summary>
	public class MaPrGetDeliveryReceivingOrilistResp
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
		/// TotalAmt is text, so summing headers needs each value parsed, and a missing total is
		/// null.
		/// </summary>
		public string TotalAmt { get; set; }
		public string ApproveFlag { get; set; }
		public string VoucherNo { get; set; }
		public string Status { get; set; }
	}
}
