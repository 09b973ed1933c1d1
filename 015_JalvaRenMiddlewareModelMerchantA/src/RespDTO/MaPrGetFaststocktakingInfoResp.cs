/*
 * Detail line with sheet and item identity, unit data, SalePrice, ItemSize, a CheckDate and
 * ActuralQty; unlike the delivery detail types, it has no ActuralPrice or SubAmt.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetFaststocktakingInfoResp
	{
		public string FlowId { get; set; }
		public string SheetNo { get; set; }
		public string ItemId { get; set; }
		public string ItemName { get; set; }
		public string ItemSubno { get; set; }
		public string UnitFactor { get; set; }
		public string UnitNo { get; set; }
		public string SalePrice { get; set; }
		public string ItemSize { get; set; }
		public string CheckDate { get; set; }
		public string ActuralQty { get; set; }
	}
}
