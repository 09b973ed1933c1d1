namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：绑定参数请求</para>
	/// </summary>

	#endregion

	public class BindManageInfoForErpStartUpRequest
	{
		/// <summary>
		/// Kept as a string here, while most other requests use int custid.
		/// </summary>
		public string CustId { get; set; }

		/// <summary>
		/// MD5加密(BranchNo + CustId + SALT)
		///BranchNo  //商户编码
		///CustId   //工厂/客户编号
		///SALT       //固定字符串
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
