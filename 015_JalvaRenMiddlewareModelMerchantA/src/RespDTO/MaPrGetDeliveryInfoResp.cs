/*
 * Detail line of a sheet, keyed by FlowId and SheetNo, with item, ItemSubno, unit factor, price,
 * quantity and amount values.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 返回datagram配货单清单集合实体类
	/// </summary>
	public class MaPrGetDeliveryInfoResp
	{
		public string FlowId { get; set; }
		public string SheetNo { get; set; }
		public string ItemId { get; set; }
		public string ItemName { get; set; }
		public string ItemSubno { get; set; }
		public string UnitFactor { get; set; }
		public string UnitNo { get; set; }
		/// <summary>
		/// Price, quantity and amount are strings; unset ones are null, not zero.
		/// </summary>
		public string ActuralPrice { get; set; }
		public string ActuralQty { get; set; }
		public string SubAmt { get; set; }
		public string SalePrice { get; set; }
		public string ItemSize { get; set; }
	}
}
