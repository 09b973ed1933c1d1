namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：是否需要强制更新请求参数</para>
	/// </summary>

	#endregion

	public class AppVersionStatusRequest
	{
		/// <summary>
		/// Product type code; other requests in this file use 0 Robot, 1 POS, 2 PDA, 3 Admin, 4
		/// mini program.
		/// </summary>
		public int producttype { get; set; }
		/// <summary>
		/// Numeric customer id; the 0 default is sent if left unset.
		/// </summary>
		public int custid { get; set; }

		/// <summary>
		/// 店铺编号
		/// </summary>
		public string branchno { get; set; }

		/// <summary>
		/// 系统参数
		/// </summary>
		public string imei { get; set; }

		/// <summary>
		/// 版本编号
		/// </summary>
		public string currversion { get; set; }
		/// <summary>
		/// 签名
		/// </summary>
		public string sig { get; set; }
	}
}
