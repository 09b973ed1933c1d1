namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：设备详情参数</para>
	/// </summary>

	#endregion

	public class EquipmentDTO
	{
		/// <summary>
		/// 设备IMIE号
		/// </summary>
		public string IMEI { get; set; }

		/// <summary>
		/// 设备手机型号
		/// </summary>
		public string PhoneModel { get; set; }

		/// <summary>
		/// 设备屏幕大小
		/// </summary>
		public string ScreenSize { get; set; }

		/// <summary>
		/// 应用版本
		/// </summary>
		public string AppVersion { get; set; }

		/// <summary>
		/// 系统版本
		/// </summary>
		public string SystemVersion { get; set; }
	}
}
