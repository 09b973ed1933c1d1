/*
 * Row for one unit of an item, with UnitNo, its UnitFactor and six price columns from SalesPrice
 * through VipPrice3.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 返回datagram商品单位换算集合实体类
	/// </summary>
	public class MaPrGetItemUnitListResp
	{
		public string ItemId { get; set; }
		public string Barcode { get; set; }
		/// <summary>
		/// UnitFactor is text, so applying it to a quantity or price needs parsing first.
		/// </summary>
		public string UnitFactor { get; set; }
		public string UnitNo { get; set; }
		public string SalesPrice { get; set; }
		public string RetailPrice { get; set; }
		public string PurchasePrice { get; set; }
		public string VipPrice { get; set; }
		public string VipPrice2 { get; set; }
		public string VipPrice3 { get; set; }
	}
}
