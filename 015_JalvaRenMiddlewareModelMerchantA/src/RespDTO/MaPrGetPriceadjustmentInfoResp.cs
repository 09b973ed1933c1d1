/*
 * Detail line that holds Old and New string values for seven price kinds, from purchase through
 * delivery, alongside item, unit and class identity.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetPriceadjustmentInfoResp
	{
		public string FlowId { get; set; }
		public string SheetNo { get; set; }
		public string ItemId { get; set; }
		public string ItemName { get; set; }
		public string ItemSubno { get; set; }
		public string UnitFactor { get; set; }
		public string UnitNo { get; set; }
		public string ItemSize { get; set; }
		/// <summary>
		/// The fourteen price values are strings, so a change such as New minus Old needs both
		/// values parsed first.
		/// </summary>
		public string OldPurchasePrice { get; set; }
		public string NewPurchasePrice { get; set; }
		public string OldRetailPrice { get; set; }
		public string NewRetailPrice { get; set; }
		public string OldSalesPrice { get; set; }
		public string NewSalesPrice { get; set; }
		public string OldVipPrice { get; set; }
		public string NewVipPrice { get; set; }
		public string OldVipPrice2 { get; set; }
		public string NewVipPrice2 { get; set; }
		public string OldVipPrice3 { get; set; }
		public string NewVipPrice3 { get; set; }
		public string OldDeliveryPrice { get; set; }
		public string NewDeliveryPrice { get; set; }
		public string ItemClsId { get; set; }
	}
}
