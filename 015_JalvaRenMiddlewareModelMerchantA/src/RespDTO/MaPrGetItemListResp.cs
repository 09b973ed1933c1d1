/*
 * Item row that extends the seventeen members of MaPrGetItemInfoExtResp with DeliveryPrice,
 * PoolFlag, CtrlStockFlag, ItemType and three VIP prices.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 获取商品集合
	/// </summary>
	public class MaPrGetItemListResp
	{
		public string ItemId { get; set; }
		public string Barcode { get; set; }
		public string Name { get; set; }
		public string SubName { get; set; }
		public string ItemClsId { get; set; }
		public string ItemBrand { get; set; }
		public string ItemDeptno { get; set; }
		public string ItemSize { get; set; }
		public string UnitNo { get; set; }
		public string PurchasePrice { get; set; }
		public string SalesPrice { get; set; }
		public string RetailPrice { get; set; }
		public string SupNo { get; set; }
		public string PyStr { get; set; }
		public string ShelfName { get; set; }
		public string FreshFlag { get; set; }
		public string LifecycleFlag { get; set; }
		/// <summary>
		/// These seven members are absent from MaPrGetItemInfoExtResp, so copying from that type
		/// leaves them null.
		/// </summary>
		public string DeliveryPrice { get; set; }
		public string PoolFlag { get; set; }
		public string CtrlStockFlag { get; set; }
		public string ItemType { get; set; }
		/// <summary>
		/// VipPrice, VipPrice2 and VipPrice3 are separate strings; MaPrGetItemUnitListResp carries
		/// the same three for each unit.
		/// </summary>
		public string VipPrice { get; set; }
		public string VipPrice2 { get; set; }
		public string VipPrice3 { get; set; }
	}
}
