/*
 * Holds a status result for one customer and branch with message text; the two time strings start
 * as empty rather than null.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class AppDBStatusResp
	{
		public string CustId { get; set; }
		public string BranchNo { get; set; }
		public string Status { get; set; }
		public string Msg { get; set; }
		public string CreateTime { get; set; } = "";
		public string LastUpdateTime { get; set; } = "";
	}
}
