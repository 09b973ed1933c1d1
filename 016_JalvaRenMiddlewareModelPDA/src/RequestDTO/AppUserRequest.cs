namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：员工基础信息请求参数</para>
	/// </summary>

	#endregion

	public class AppUserRequest
	{
		/// <summary>
		/// Customer id; it is not the first part of the sig, which starts with BranchNo.
		/// </summary>
		public int custid { get; set; }

		/// <summary>
		/// 使用端口: POS=1,PDA=2
		/// </summary>
		public int producttype { get; set; }

		/// <summary>
		/// MD5(BranchNo+CustId+SALT)
		///BranchNo  //商户编码
		///CustId   //工厂/客户编号
		///SALT       //固定字符串
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
