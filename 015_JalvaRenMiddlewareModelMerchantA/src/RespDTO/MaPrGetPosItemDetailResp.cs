/*
 * Item detail result that starts with Ret and Msg and mixes types: the prices are strings, while
 * DeductRate, ActuralQty, ResAmt and MinSalePrice are decimals.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 商品明细返回实体类
	/// </summary>
	public class MaPrGetPosItemDetailResp
	{
		public string Ret { get; set; }
		public string Msg { get; set; }
		public string ItemId { get; set; }
		public string ItemSubno { get; set; }
		public string ItemName { get; set; }
		public string UnitNo { get; set; }
		public string ItemSize { get; set; }
		public string OriginalPrice { get; set; }
		public string SalePrice { get; set; }
		public string SpecFlag { get; set; }
		public string SpecFlowId { get; set; }
		public decimal DeductRate { get; set; }
		public string ResItem { get; set; }

		/// <summary>
		/// These decimals default to 0, so an unset quantity or amount cannot be told apart from a
		/// real zero.
		/// </summary>
		public decimal ActuralQty { get; set; }
		public decimal ResAmt { get; set; }
		public decimal MinSalePrice { get; set; }
		public string ItemClsId { get; set; }
		public string IsDiscout { get; set; }
		public string PosDiscount { get; set; }
	}
}
