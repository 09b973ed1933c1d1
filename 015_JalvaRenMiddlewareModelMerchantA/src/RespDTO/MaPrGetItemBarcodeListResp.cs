/*
 * Pairs an ItemNo with an ItemSubno, both as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetItemBarcodeListResp
	{
		public string ItemNo { get; set; }
		public string ItemSubno { get; set; }
	}
}
