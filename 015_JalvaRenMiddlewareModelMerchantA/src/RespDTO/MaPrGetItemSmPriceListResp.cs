/*
 * Row giving an item's SalesPrice under one PriceClass, with an ItemSubno, all as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 商品价格匹配集合
	/// </summary>
	public class MaPrGetItemSmPriceListResp
	{
		public string ItemId { get; set; }
		public string PriceClass { get; set; }
		public string SalesPrice { get; set; }
		public string ItemSubno { get; set; }
	}
}
