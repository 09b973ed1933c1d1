/*
 * Detail line whose seventeen members match MaPrGetDeliveryReceivingInfoResp one for one, so a
 * mapper can copy every member by name.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 配送退货收货单清单集合
	/// </summary>
	public class MaPrGetDeliveryReturnReceivingInfoResp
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
		/// OldQty and OldFlowId are carried alongside ActuralQty and FlowId, all as strings.
		/// </summary>
		public string OldQty { get; set; }
		public string OldFlowId { get; set; }
		public string FreshFlag { get; set; }
		public string Pcs { get; set; }
		public string PsSpec { get; set; }

	}
}
