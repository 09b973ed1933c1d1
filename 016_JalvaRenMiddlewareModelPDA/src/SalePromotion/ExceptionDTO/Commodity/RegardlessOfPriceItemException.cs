/*
 * Commodity price exception for items flagged as not price-managed. It records the item
 * sub-number.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity
{
	#region 类型注释

	/// <summary>
	/// <para>描述：为不管价商品,不能销售!</para>
	/// </summary>

	#endregion

	public class RegardlessOfPriceItemException : CommodityPriceException
	{
		public override string Msg { get; set; } = "扫描到的条码,为不管价商品,不能销售!";

		public RegardlessOfPriceItemException(string ItemSubNo)
		{
			// Assigns the inherited ItemSubNo; Msg keeps its default.
			this.ItemSubNo = ItemSubNo;
		}
	}
}
