namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：客户商品资料下载请求参数</para>
	/// </summary>

	#endregion

	public class BitCustPriceRequest
	{
		/// <summary>
		/// 最后更新时间
		/// </summary>
		public string row_version { get; set; }

		/// <summary>
		/// Not hashed; the sig covers row_version, CustId and the salt.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// MD5(row_version+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
