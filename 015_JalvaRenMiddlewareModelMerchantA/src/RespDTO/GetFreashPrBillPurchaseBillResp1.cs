/*
 * Flat item row with the same eighteen string members as GetFreashPrBillPurchaseBillResp3, but
 * without its nested per-branch list.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class GetFreashPrBillPurchaseBillResp1
	{

		public string ItemId { get; set; }

		public string ItemName { get; set; }

		public string UnitNo { get; set; }

		/// <summary>
		/// Quantities and prices here are strings, so any arithmetic needs parsing first, and an
		/// unset value is null rather than zero.
		/// </summary>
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
	}
}
