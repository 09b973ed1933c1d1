namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	///  商品信息（商户助手多条码版本）
	/// </summary>
	public class GetItemInfo2Resp
	{
		/// <summary>
		///  商品信息
		/// </summary>
		public object ItemInfo { get; set; }

		/// <summary>
		///  多条码信息
		/// </summary>
		public object ItemSubnoList { get; set; }

		/// <summary>
		///  单位换算信息
		/// </summary>
		public object ItemUnitList { get; set; }

	}
}
