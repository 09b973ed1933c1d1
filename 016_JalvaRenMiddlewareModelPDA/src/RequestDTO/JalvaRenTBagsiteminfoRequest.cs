namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：袋子品请求参数</para>
	/// </summary>

	#endregion

	public class JalvaRenTBagsiteminfoRequest
	{
		/// <summary>
		/// Token
		/// </summary>
		public string access_token { get; set; }

		/// <summary>
		/// 请求对象
		/// </summary>
		public QueryBagsiteminfoRequest reqobj { get; set; }
	}
}
