namespace JalvaRen.Middleware.Update.Upgrade
{
	/// <summary>
	/// Request body serialized to JSON for the version check; GetUpdateInfo fills it from
	/// CheckModel.
	/// </summary>
	public class CheckVesionInput
	{
		public int CustId { get; set; }

		public string BrachNo { get; set; }

		/// <summary>
		/// 当前版本号
		/// </summary>
		public string VersionCode { get; set; }

		public string BranchKey { get; set; }
		/// <summary>
		///经销商Id
		/// </summary>
		public int ID { get; set; }
	}
}
