/*
 * Commodity price exception that records the item sub-number.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity
{
	#region 类型注释

	/// <summary>
	/// <para>描述：该商品不允许前台销售(Pos)</para>
	/// </summary>

	#endregion

	public class CannotSellInPosException : CommodityPriceException
	{
		public override string Msg { get; set; } = "该商品不允许前台销售";

		public CannotSellInPosException(string ItemSubNo)
		{
			// The this qualifier targets the inherited property, because the parameter shares its
			// name.
			this.ItemSubNo = ItemSubNo;
		}
	}
}
