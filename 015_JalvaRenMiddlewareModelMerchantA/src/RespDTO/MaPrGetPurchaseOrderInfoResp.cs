/*
 * Detail line with the twelve members of MaPrGetDeliveryInfoResp, followed by ItemClsId, BranchId,
 * Memo and VoucherItemSequence.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 返回datagram要货单清单集合
	/// </summary>
	public class MaPrGetPurchaseOrderInfoResp
	{
		public string FlowId { get; set; }
		public string SheetNo { get; set; }
		public string ItemId { get; set; }
		public string ItemName { get; set; }
		public string ItemSubno { get; set; }
		public string UnitFactor { get; set; }
		public string UnitNo { get; set; }
		public string ActuralPrice { get; set; }
		public string ActuralQty { get; set; }
		public string SubAmt { get; set; }
		public string SalePrice { get; set; }
		public string ItemSize { get; set; }
		public string ItemClsId { get; set; }
		public string BranchId { get; set; }
		public string Memo { get; set; }
		/// <summary>
		/// VoucherItemSequence is a string, so sorting lines by it compares text unless the values
		/// are parsed; for example, "10" sorts before "9".
		/// </summary>
		public string VoucherItemSequence { get; set; }
	}
}
