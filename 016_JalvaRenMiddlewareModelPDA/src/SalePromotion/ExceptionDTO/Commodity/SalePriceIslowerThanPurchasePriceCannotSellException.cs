/*
 * Commodity price exception for a sale price below the purchase price. It keeps the item
 * sub-number.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity
{
	#region 类型注释

	/// <summary>
	/// <para>描述：售价低于进价,不能销售</para>
	/// </summary>

	#endregion

	public class SalePriceIslowerThanPurchasePriceCannotSellException : CommodityPriceException
	{
		public override string Msg { get; set; } = "售价低于进价,不能销售";

		public SalePriceIslowerThanPurchasePriceCannotSellException(string ItemSubNo)
		{
			// Sets the inherited ItemSubNo; the Msg default text stays as initialized.
			this.ItemSubNo = ItemSubNo;
		}
	}
}
