/*
 * Holds only an access token and a signature, with no item fields.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：请货单上传请求参数(体)</para>
	/// </summary>

	#endregion

	public class CotTransferRequestDetailAddRequest2
	{
		public string access_token { get; set; }

		public string sig { get; set; }
	}
}
