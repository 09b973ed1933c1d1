namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：打印小票请求参数</para>
	/// </summary>

	#endregion

	public class PDAServiceRequest
	{
		/// <summary>
		/// 自动生成
		/// </summary>
		public int custid { get; set; }

		/// <summary>
		/// The sig input starts with a prefix, then BranchNo, then CustId.
		/// </summary>
		public string branchno { get; set; }
		/// <summary>
		/// Not hashed.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// MD5加密(PREFIX+BranchNo+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
