namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：获取客户端图片设置请求参数</para>
	/// </summary>

	#endregion

	public class CustImgSettingRequest
	{
		/// <summary>
		/// Numeric customer id; it also goes first into the sig input.
		/// </summary>
		public int custid { get; set; }

		/// <summary>
		/// Sent next to sig; the token is not part of the hashed string.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// MD5加密(CustId + SALT)
		/// CustId   //工厂/客户编号
		/// SALT       //固定字符串
		//*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
