/*
 * Order lookup parameters: customer id, branch number, order id and a numeric command id.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：小程序订单查询请求参数</para>
	/// </summary>

	#endregion

	public class MiniProgramRequest
	{
		public int CustId { get; set; }
		public string BranchNo { get; set; }
		public string OrderId { get; set; }
		public int CmdId { get; set; }
		/// <summary>
		/// Starts as an empty string, so it is not null when left unset.
		/// </summary>
		public string sig { get; set; } = "";
	}
}
