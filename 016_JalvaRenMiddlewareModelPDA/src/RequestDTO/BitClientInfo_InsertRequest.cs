namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：新增/更改客户信息请求参数</para>
	/// </summary>

	#endregion

	public class BitClientInfo_InsertRequest
	{
		/// <summary>
		///客户编号
		/// </summary>
		public string supcust_no { get; set; }

		/// <summary>
		/// 地区
		/// </summary>
		public string region_no { get; set; }

		/// <summary>
		/// 客户名称
		/// </summary>
		public string sup_name { get; set; }

		/// <summary>
		/// 联系人
		/// </summary>
		public string link_man { get; set; }

		/// <summary>
		/// 客户地址
		/// </summary>
		public string sup_addr { get; set; }

		/// <summary>
		/// 邮编
		/// </summary>
		public string zip { get; set; }

		/// <summary>
		/// 电话
		/// </summary>
		public string sup_tel { get; set; }

		/// <summary>
		/// 传真
		/// </summary>
		public string sup_fax { get; set; }

		/// <summary>
		/// 订货人
		/// </summary>
		public string order_man { get; set; }

		/// <summary>
		/// 价格等级
		/// </summary>
		public string pifa_priceclass { get; set; }

		/// <summary>
		/// md5(CustId+SALT+supcust_no)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }

		/// <summary>
		/// Not part of the sig, which is built from CustId, the salt and supcust_no in that order.
		/// </summary>
		public string access_token { get; set; }
	}
}
