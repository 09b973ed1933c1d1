namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：下载时间戳请求参数</para>
	/// </summary>

	#endregion

	public class DownStampRequset2
	{
		/// <summary>
		/// Unlike DownStampRequset, this version does put TableName into the sig, ahead of CustId.
		/// </summary>
		public string TableName { get; set; }

		/// <summary>
		/// TableName + CustId + SALT
		/// </summary>
		public string sig { get; set; }
	}
}
