namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：支付账户参数请求</para>
	/// </summary>

	#endregion

	public class PayAccountRequest
	{
		/// <summary>
		/// 自动生成
		/// </summary>
		public int? CustId { get; set; }

		/// <summary>
		/// Joined after CustId in the sig; a null CustId leaves that part empty.
		/// </summary>
		public string BranchNo { get; set; }
		/// <summary>
		/// Not part of the sig.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// MD5(CustId + BranchNo + SALT)
		///LocalCustId    CustId自动生成
		///LocalBranchNo  客户端参数
		///固定排放-加密字符串
		/// </summary>
		public string sig { get; set; }
	}
}
