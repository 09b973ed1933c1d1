/*
 * Commodity price exception for a barcode that matches more than one item. It keeps the scanned
 * sub-number.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity
{
	#region 类型注释

	/// <summary>
	/// <para>描述：扫描到的条码不能唯一识别到一个商品</para>
	/// </summary>

	#endregion

	public class MultipleSameItemException : CommodityPriceException
	{
		public override string Msg { get; set; } = "扫描到的条码不能唯一识别到一个商品";

		public MultipleSameItemException(string ItemSubNo)
		{
			// Stored on the inherited property; Msg keeps its default.
			this.ItemSubNo = ItemSubNo;
		}
	}
}
