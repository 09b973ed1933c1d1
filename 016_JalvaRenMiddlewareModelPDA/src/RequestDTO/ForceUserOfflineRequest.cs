namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：强制退出请求参数</para>
	/// </summary>

	#endregion

	public class ForceUserOfflineRequest
	{
		/// <summary>
		/// Customer whose user is forced offline; defaults to 0 if unset.
		/// </summary>
		public int custid { get; set; }

		/// <summary>
		/// 0：Robot  1：POS 2：PDA 3：Admin 4：小程序
		/// </summary>
		public int producttype { get; set; }

		/// <summary>
		/// 用户ID
		/// </summary>
		public string userno { get; set; }
	}
}
