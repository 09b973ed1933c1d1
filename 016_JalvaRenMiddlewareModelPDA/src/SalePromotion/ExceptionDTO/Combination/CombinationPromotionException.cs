/*
 * Base exception for combination-promotion failures. It holds its own Msg text and an ItemSubNo.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Combination
{
	#region 类型注释

	/// <summary>
	/// <para>描述：组合促销异常</para>
	/// </summary>

	#endregion

	public class CombinationPromotionException : System.Exception
	{
		public CombinationPromotionException()
		{
		}

		public CombinationPromotionException(string msg, string itemSubNo)
		{
			ItemSubNo = itemSubNo;
		}

		/// <summary>
		/// Virtual so subclasses can supply default text; it is separate from Exception.Message.
		/// </summary>
		public virtual string Msg { get; set; }

		public string ItemSubNo { get; set; }
	}
}
