/*
 * Combination-promotion exception whose constructor sets only Msg. The inherited ItemSubNo is left
 * null.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Combination
{
	#region 类型注释

	/// <summary>
	/// <para>描述：请求商品条码不存在对应商品</para>
	/// </summary>

	#endregion

	public class RequestCommodityBarCodeDoesNotExistCorrespondingCommoditiesException : CombinationPromotionException
	{
		public override string Msg { get; set; } = "请求商品条码不存在对应商品";

		public RequestCommodityBarCodeDoesNotExistCorrespondingCommoditiesException(string msg)
		{
			// Overwrites the initializer's default text with the argument, even when it is null or
			// empty.
			Msg = msg;
		}
	}
}
