/*
 * Base for item pricing and sale-eligibility exceptions. Its subclasses override Msg with fixed
 * text and set ItemSubNo.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity
{
	#region 类型注释

	/// <summary>
	/// <para>描述：商品价格本身问题异常</para>
	/// </summary>

	#endregion

	public class CommodityPriceException : System.Exception
	{
		public CommodityPriceException()
		{
		}

		public CommodityPriceException(string msg, string itemSubNo)
		{
			ItemSubNo = itemSubNo;
		}

		/// <summary>
		/// Virtual so each subclass can give its own default through an overriding auto-property.
		/// </summary>
		public virtual string Msg { get; set; }

		public string ItemSubNo { get; set; }
	}
}
