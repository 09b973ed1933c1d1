namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：切换行业/修改参数请求参数</para>
	/// </summary>

	#endregion

	public class SectorAndPwdRequest
	{
		/// <summary>
		/// Customer id; the sig hashes it followed by the salt.
		/// </summary>
		public int custid { get; set; }

		/// <summary>
		/// Sent with the request but not hashed.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// custId + SALT
		/// </summary>
		public string sig { get; set; }
	}
}
