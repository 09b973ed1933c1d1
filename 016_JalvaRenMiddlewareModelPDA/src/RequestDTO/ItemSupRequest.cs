namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{

	#region 类型注释

	/// <summary>
	///	<para>描述：供应商信息请求参数</para>
	/// </summary>

	#endregion

	public class ItemSupRequest
	{
		/// <summary>
		/// 店铺编号
		/// </summary>
		public string branch_no { get; set; }

		/// <summary>
		/// Item number; the sig is built from branchNo, a space, CustId and the salt, so itemno is
		/// not hashed.
		/// </summary>
		public string itemno { get; set; }

		/// <summary>
		/// MD5(branchNo + &#34; &#34; + CustId + SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
