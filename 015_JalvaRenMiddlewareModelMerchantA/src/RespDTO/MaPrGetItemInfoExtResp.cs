/*
 * Item master row whose seventeen members match, in order, the first seventeen members of
 * MaPrGetItemListResp.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetItemInfoExtResp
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
		/// <summary>
		/// PurchasePrice, SalesPrice and RetailPrice are strings, so comparing or totalling them
		/// needs parsing, and a missing price is null.
		/// </summary>
		public string PurchasePrice { get; set; }
		public string SalesPrice { get; set; }
		public string RetailPrice { get; set; }
		public string SupNo { get; set; }
		public string PyStr { get; set; }
		public string ShelfName { get; set; }
		public string FreshFlag { get; set; }
		public string LifecycleFlag { get; set; }
	}
}
