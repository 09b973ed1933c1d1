namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{

	#region 类型注释

	/// <summary>
	///	<para>描述：获取可采购商品数量请求参数</para>
	/// </summary>

	#endregion

	public class ItemSupCountRequest
	{
		/// <summary>
		/// 店铺编号
		/// </summary>
		public string branch_no { get; set; }

		/// <summary>
		/// MD5(BranchNo + CustId + SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
