namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：获取设备信息请求参数</para>
	/// </summary>

	#endregion

	public class DeviceInfoRequest
	{
		/// <summary>
		/// 设备IMIE号
		/// </summary>
		public string imei { get; set; }

		/// <summary>
		/// 设备手机型号
		/// </summary>
		public string phonemodel { get; set; }

		/// <summary>
		/// 设备屏幕大小
		/// </summary>
		public string screensize { get; set; }

		/// <summary>
		/// 应用版本
		/// </summary>
		public string appversion { get; set; }

		/// <summary>
		/// 系统版本
		/// </summary>
		public string systemversion { get; set; }

		/// <summary>
		/// Not hashed; no sig rule is given.
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		///YOUR_SIG_PLACEHOLDER
		/// </summary>
		public string sig { get; set; }
	}
}
