/*
 * Detail line sharing the twelve leading members of MaPrGetDeliveryInfoResp, then FreshFlag, Pcs,
 * PsSpec and OldQty; unlike the receiving detail types, it has no OldFlowId.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 配送退货单的信息
	/// </summary>
	public class MaPrGetDeliveryReturnInfoResp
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
		public string FreshFlag { get; set; }
		public string Pcs { get; set; }
		public string PsSpec { get; set; }
		/// <summary>
		/// OldQty comes last here, after PsSpec, rather than before FreshFlag as in the receiving
		/// detail types.
		/// </summary>
		public string OldQty { get; set; }
	}
}
