/*
 * Row with class number, name, ItemClsLevel and ItemClsParentNo, all stored as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetItemclsListResp
	{
		public string ItemClsNo { get; set; }
		public string ItemClsName { get; set; }
		public string ItemClsLevel { get; set; }
		public string ItemClsParentNo { get; set; }
	}
}
