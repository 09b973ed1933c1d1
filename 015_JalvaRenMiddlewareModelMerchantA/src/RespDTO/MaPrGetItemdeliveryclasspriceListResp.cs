/*
 * Row giving an item's DeliveryPrice and Discount under a PriceClass, with Type and SysClass; it
 * keys by PriceClass where MaPrGetItemdeliverypriceListResp uses BranchId.
 */
using System;

namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 返回商品供应价比率转化集合实体类
	/// </summary>
	public class MaPrGetItemdeliveryclasspriceListResp
	{
		public string ItemId { get; set; }
		public string PriceClass { get; set; }
		public string Type { get; set; }
		public string DeliveryPrice { get; set; }
		public string Discount { get; set; }
		public string SysClass { get; set; }
	}
}
