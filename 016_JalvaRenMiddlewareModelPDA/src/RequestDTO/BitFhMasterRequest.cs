namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：已发送分货单带明细资料下载请求参数</para>
	/// </summary>

	#endregion

	public class BitFhMasterRequest
	{
		/// <summary>
		/// 操作员
		/// </summary>
		public string as_operno { get; set; }

		/// <summary>
		/// 单据开始时间
		/// </summary>
		public string as_from { get; set; }

		/// <summary>
		/// 单据结束时间
		/// </summary>
		public string as_to { get; set; }

		/// <summary>
		/// Shares its fields and sig rule with BitFhDetailRequest.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// md5加密(as_operno + as_from + as_to + Cus + SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
