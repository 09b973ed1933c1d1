/*
 * Special-price row for an item at a branch, with type, price, discount, a StartDate to EndDate
 * window, unit and factor, ApproveDate and MinQty.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetDeliveryspecPriceResp
	{
		public string ItemId { get; set; }
		public string BranchId { get; set; }
		public string Barcode { get; set; }
		public string SpecialType { get; set; }
		public string SpePrice { get; set; }
		public string Discount { get; set; }
		/// <summary>
		/// The dates are strings, so testing whether a date falls in the window needs parsing; an
		/// unset bound is null.
		/// </summary>
		public string StartDate { get; set; }
		public string EndDate { get; set; }
		public string UnitNo { get; set; }
		public string UnitFactor { get; set; }
		public string ApproveDate { get; set; }
		public string MinQty { get; set; }
	}
}
