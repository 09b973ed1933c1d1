/*
 * Row giving an item's DeliveryPrice and Discount for one BranchId and Type, all as strings.
 */
using System;

namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetItemdeliverypriceListResp
	{
		public string ItemId { get; set; }
		public string BranchId { get; set; }
		public string Type { get; set; }
		public string DeliveryPrice { get; set; }
		public string Discount { get; set; }
	}
}
