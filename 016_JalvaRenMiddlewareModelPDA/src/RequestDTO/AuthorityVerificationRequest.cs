/*
 * Carries only an access token, sent for a permission check.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：权限验证请求参数</para>
	/// </summary>

	#endregion

	public class AuthorityVerificationRequest
	{
		public string accesstoken { get; set; }
	}
}
