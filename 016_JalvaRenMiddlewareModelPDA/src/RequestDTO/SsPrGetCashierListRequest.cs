namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：获取款台工具信息请求参数</para>
	/// </summary>

	#endregion

	public class SsPrGetCashierListRequest
	{
		/// <summary>
		/// No token field; the sig covers branch_no, CustId and the salt.
		/// </summary>
		public string branch_no { get; set; }

		/// <summary>
		/// MD5(branch_no+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
