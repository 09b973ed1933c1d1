/*
 * Item row of the nested result: GetFreashPrBillPurchaseBillResp.ItemList holds these, and each
 * one holds GetFreashPrBillPurchaseBillResp2 branch lines in ItemExtInfo. Its eighteen string
 * members match GetFreashPrBillPurchaseBillResp1.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class GetFreashPrBillPurchaseBillResp3
	{
		public string ItemId { get; set; }

		public string ItemName { get; set; }

		public string UnitNo { get; set; }

		public string StockQty { get; set; }

		public string RequestQty { get; set; }

		public string YPurchaseQty { get; set; }

		public string PurchaseQty { get; set; }

		public string ReceiveQty { get; set; }

		public string StatusName { get; set; }

		public string SupId { get; set; }

		public string SupName { get; set; }

		public string LastPurchasePrice { get; set; }

		public string StockUnitNo { get; set; }

		public string SaleQty { get; set; }

		public string PyStr { get; set; }

		public string DeliverQty { get; set; }

		public string PsSpec { get; set; }

		public string UnitFactor { get; set; }

		/// <summary>
		/// A public field, not a property, created empty for each instance so that adding branch
		/// lines needs no null check.
		/// </summary>
		public List<GetFreashPrBillPurchaseBillResp2> ItemExtInfo = new List<GetFreashPrBillPurchaseBillResp2>();
	}

}
