namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：更新款台工具信息请求参数</para>
	/// </summary>

	#endregion

	public class SsPrGetCashierRequest
	{
		/// <summary>
		/// 最后更新时间
		/// </summary>
		public string row_version { get; set; }

		/// <summary>
		/// The sig joins row_version, then branch_no, then CustId.
		/// </summary>
		public string branch_no { get; set; }

		/// <summary>
		/// MD5(row_version + branch_no+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
