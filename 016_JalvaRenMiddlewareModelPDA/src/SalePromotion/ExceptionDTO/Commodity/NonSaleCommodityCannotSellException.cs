/*
 * Commodity price exception for non-sale gift items. The constructor records the item sub-number.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity
{
	#region 类型注释

	/// <summary>
	/// <para>描述：非销赠品,不能销售!</para>
	/// </summary>

	#endregion

	public class NonSaleCommodityCannotSellException : CommodityPriceException
	{
		public override string Msg { get; set; } = "非销赠品,不能销售!";

		public NonSaleCommodityCannotSellException(string ItemSubNo)
		{
			// Only ItemSubNo is set; Msg keeps the fixed text above.
			this.ItemSubNo = ItemSubNo;
		}
	}
}
