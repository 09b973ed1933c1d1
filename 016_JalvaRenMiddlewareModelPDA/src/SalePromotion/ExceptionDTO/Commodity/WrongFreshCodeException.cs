/*
 * Commodity price exception for an unrecognized fresh-goods code. It records the item sub-number.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity
{
	#region 类型注释

	/// <summary>
	/// <para>描述：错误的生鲜码，暂时没法识别</para>
	/// </summary>

	#endregion

	public class WrongFreshCodeException : CommodityPriceException
	{
		public override string Msg { get; set; } = "错误的生鲜码，不能识别";

		public WrongFreshCodeException(string ItemSubNo)
		{
			// Only ItemSubNo is assigned, so Msg keeps the fixed text above.
			this.ItemSubNo = ItemSubNo;
		}
	}
}
