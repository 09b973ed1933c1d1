namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：新版本的全量下商品条码</para>
	/// </summary>

	#endregion

	public class BitItemBarcodeRequest2
	{
		/// <summary>
		/// 第几页
		/// </summary>
		public string currpageindex { get; set; }

		/// <summary>
		/// 每页最大条数 2000
		/// </summary>
		public string pagesize { get; set; }

		/// <summary>
		/// The paging values are strings; only pagesize goes into the sig, so currpageindex is not
		/// covered.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		///pagesize + custId + SALT
		/// </summary>
		public string sig { get; set; }
	}
}
