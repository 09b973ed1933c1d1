/*
 * Carries only a sheet number, with no token or signature field.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：会员线上兑礼请求参数</para>
	/// </summary>

	#endregion

	public class MaPrInsertTicketResq
	{
		public string SheetNo { get; set; }
	}
}
