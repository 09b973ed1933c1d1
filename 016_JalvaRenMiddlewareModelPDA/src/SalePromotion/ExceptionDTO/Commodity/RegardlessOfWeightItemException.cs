/*
 * Commodity price exception for items flagged as not weight-managed. It records the item
 * sub-number.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity
{
	#region 类型注释

	/// <summary>
	/// <para>描述：不管重商品,不能销售</para>
	/// </summary>

	#endregion

	public class RegardlessOfWeightItemException : CommodityPriceException
	{
		public override string Msg { get; set; } = "不管重商品,不能销售";

		public RegardlessOfWeightItemException(string ItemSubNo)
		{
			// Only ItemSubNo is assigned here; Msg is left untouched.
			this.ItemSubNo = ItemSubNo;
		}
	}
}
