namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：客户资料请求参数</para>
	/// </summary>

	#endregion

	public class BitClientInfoRequest
	{
		/// <summary>
		/// 最后更新时间
		/// </summary>
		public string row_version { get; set; }

		/// <summary>
		/// MD5(row_version+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }

		/// <summary>
		/// Sent next to sig but not hashed.
		/// </summary>
		public string access_token { get; set; }
	}
}
