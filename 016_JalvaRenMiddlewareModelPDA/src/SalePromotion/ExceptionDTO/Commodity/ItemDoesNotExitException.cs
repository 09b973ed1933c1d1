/*
 * Commodity price exception recording the sub-number of an item that was not found.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity
{
	#region 类型注释

	/// <summary>
	/// <para>描述：当前商品不存在</para>
	/// </summary>

	#endregion

	public class ItemDoesNotExitException : CommodityPriceException
	{
		/// <summary>
		/// Never reassigned by the constructor, so this default text remains.
		/// </summary>
		public override string Msg { get; set; } = "当前商品不存在";

		public ItemDoesNotExitException(string ItemSubNo)
		{
			this.ItemSubNo = ItemSubNo;
		}
	}
}
