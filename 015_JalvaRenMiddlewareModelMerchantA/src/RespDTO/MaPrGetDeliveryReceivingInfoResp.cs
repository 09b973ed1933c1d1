/*
 * Detail line with the same twelve leading members as MaPrGetDeliveryInfoResp, followed by OldQty,
 * OldFlowId, FreshFlag, Pcs and PsSpec.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 配送收货单详细信息
	/// </summary>
	public class MaPrGetDeliveryReceivingInfoResp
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
		/// <summary>
		/// Its members match MaPrGetDeliveryReturnReceivingInfoResp one for one and in the same
		/// order.
		/// </summary>
		public string OldQty { get; set; }
		public string OldFlowId { get; set; }
		public string FreshFlag { get; set; }
		public string Pcs { get; set; }
		public string PsSpec { get; set; }
	}
}
