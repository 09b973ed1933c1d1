/*
 * Line detail in which prices, quantity, amount and DeductRate are decimals that default to 0,
 * while the identifiers and SpecFlag stay strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// POS交易商品明细  存储过程
	/// </summary>
	public class MaPrGetItemDetailPreResp
	{
		public string SheetNo { get; set; }
		public string FlowId { get; set; }
		public string ItemId { get; set; }
		public string ItemSubno { get; set; }
		public decimal OriginalPrice { get; set; }
		public decimal SalePrice { get; set; }
		/// <summary>
		/// Unlike the string quantities in other detail types, these allow arithmetic without
		/// parsing.
		/// </summary>
		public decimal ActuralQty { get; set; }
		public decimal SubAmt { get; set; }
		public decimal DeductRate { get; set; }
		public string SpecFlag { get; set; }
		public string SpecFlowId { get; set; }
	}
}
