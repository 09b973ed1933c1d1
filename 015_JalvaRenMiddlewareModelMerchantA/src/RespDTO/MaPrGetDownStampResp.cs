/*
 * Wraps a single MaxRowVersion value, kept as a string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetDownStampResp
	{
		public string MaxRowVersion { get; set; }
	}
}
