/*
 * Request for a system configuration entry. It is keyed by id, customer id and branch id, with a
 * token and a signature.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：系统配置参数请求参数</para>
	/// </summary>

	#endregion

	public class JalvaRenTSysConfigRequest
	{
		public string id { get; set; }
		/// <summary>
		/// custid is an int, while id and branchid are strings.
		/// </summary>
		public int custid { get; set; }
		public string branchid { get; set; }
		public string access_token { get; set; }

		/// <summary>
		/// md5Str(id+custid+branchid,"SALT") 
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
