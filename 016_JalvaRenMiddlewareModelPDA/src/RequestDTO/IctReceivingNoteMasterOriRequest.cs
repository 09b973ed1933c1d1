namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：（收货）进货单请求参数(头)</para>
	/// </summary>

	#endregion

	public class IctReceivingNoteMasterOriRequest
	{
		/// <summary>
		/// Not part of the sig.
		/// </summary>
		public string approve_date { get; set; }

		/// <summary>
		/// 店铺编号
		/// </summary>
		public string branch_no { get; set; }

		/// <summary>
		/// Not hashed.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// MD5(branch_no + Cus + SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
