/*
 * Receiving-note upload wrapper: one header, a list of lines, an access token and a signature.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	using System.Collections.Generic;

	#region 类型注释

	/// <summary>
	/// <para>描述：(收货）单请求参数</para>
	/// </summary>

	#endregion

	public class IctReceivingNoteRequest
	{
		/// <summary>
		/// Both stay null when omitted.
		/// </summary>
		public IctReceivingNoteMasterRequest master { get; set; }
		public List<IctReceivingNoteDetailRequest> detail { get; set; }
		public string access_token { get; set; }

		/// <summary>
		/// MD5(branchno+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
