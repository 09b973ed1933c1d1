namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：请货单查询请求参数</para>
	/// </summary>

	#endregion

	public class BegGoodsFormRequest
	{
		/// <summary>
		/// Approval date kept as a string; it is not part of the sig input.
		/// </summary>
		public string approve_date { get; set; }

		/// <summary>
		/// 店铺编号
		/// </summary>
		public string branch_no { get; set; }

		/// <summary>
		/// Sent along with sig; it is not hashed.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// MD5加密(BranchNo+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
