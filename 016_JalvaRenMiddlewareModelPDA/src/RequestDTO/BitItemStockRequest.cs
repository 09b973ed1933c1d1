namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：库存明细下载请求参数</para>
	/// </summary>

	#endregion

	public class BitItemStockRequest
	{
		/// <summary>
		/// 店铺编号
		/// </summary>
		public string branch_no { get; set; }

		/// <summary>
		/// Not part of the sig.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// md5加密(branch_no + Cus + SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
