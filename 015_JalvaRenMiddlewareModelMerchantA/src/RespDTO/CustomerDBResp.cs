/*
 * Describes one customer's database record; the int identifiers read 0 and the strings read null
 * when a source leaves them unset.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class CustomerDBResp
	{
		public int FlowId { get; set; }
		public int CustId { get; set; }
		public string CustName { get; set; }
		public string CustDbName { get; set; }
		public string ServerLinkStr { get; set; }
		public string CreateDbDatetime { get; set; }
		public int OnlineCustId { get; set; }
		public int BossCustId { get; set; }
	}
}
