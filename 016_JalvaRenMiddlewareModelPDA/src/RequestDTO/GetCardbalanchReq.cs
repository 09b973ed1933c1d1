namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：查询会员请求参数</para>
	/// </summary>

	#endregion

	public class GetCardbalanchReq
	{
		/// <summary>
		/// Sent along with sig; the card number below is part of the hash and the token is not.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// MD5加密(vip_no + CustId + SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }

		/// <summary>
		/// 会员卡号
		/// </summary>
		public string vip_no { get; set; }
	}
}
