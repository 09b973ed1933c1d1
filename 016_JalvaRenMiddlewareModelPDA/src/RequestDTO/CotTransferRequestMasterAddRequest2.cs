/*
 * Carries just an access token and a signature; it declares no header fields.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：请货单上传请求参数(头)</para>
	/// </summary>

	#endregion

	public class CotTransferRequestMasterAddRequest2
	{
		public string access_token { get; set; }

		public string sig { get; set; }
	}
}
