/*
 * Combination-promotion exception whose only constructor assigns Msg. ItemSubNo stays null.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Combination
{
	#region 类型注释

	/// <summary>
	/// <para>描述：所有商品没有匹配的促销规则</para>
	/// </summary>

	#endregion

	public class ThereAreNoMatchingPromotionalRulesForAllGoodsException : CombinationPromotionException
	{
		public override string Msg { get; set; } = "所有商品没有匹配的促销规则";

		public ThereAreNoMatchingPromotionalRulesForAllGoodsException(string msg)
		{
			// Replaces the default text set by the initializer above.
			Msg = msg;
		}
	}
}
