namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：更改会员微信Id请求参数</para>
	/// </summary>

	#endregion

	public class SsPrUpdateVipOpenidRequest
	{
		/// <summary>
		/// Included in the sig after BranchNo; openid is not included.
		/// </summary>
		public string vipno { get; set; }
		/// <summary>
		/// Not part of the sig input.
		/// </summary>
		public string openid { get; set; }
		/// <summary>
		/// Sent next to sig but not hashed.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// CustId + BranchNo + VipNo + SALT
		/// </summary>
		public string sig { get; set; }
	}
}
