/*
 * Pairs a PifaPriceClassId with its name, both as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetCustomerPifaPriceClassListResp
	{
		public string PifaPriceClassId { get; set; }
		public string PifaPriceClassName { get; set; }
	}
}
