namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：小票格式实体参数</para>
	/// </summary>

	#endregion

	public class PrintTmpSettingRequest
	{
		/// <summary>
		/// 自动生成
		/// </summary>
		public int custid { get; set; }

		/// <summary>
		/// Store number; the sig joins CustId before BranchNo, not the other way round.
		/// </summary>
		public string branchno { get; set; }

		/// <summary>
		/// The token is not included in the sig.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// MD5加密(CustId+BranchNo+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
