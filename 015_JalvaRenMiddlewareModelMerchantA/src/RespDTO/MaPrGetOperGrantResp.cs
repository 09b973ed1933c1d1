/*
 * Associates an OperId and FuncId with a GrantString value.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetOperGrantResp
	{
		public string OperId { get; set; }
		public string FuncId { get; set; }
		public string GrantString { get; set; }
	}
}
