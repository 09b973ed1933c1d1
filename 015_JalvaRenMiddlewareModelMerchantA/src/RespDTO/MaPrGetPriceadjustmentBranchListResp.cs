/*
 * Links a SheetNo to one BranchId and its BranchName.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetPriceadjustmentBranchListResp
	{
		public string SheetNo { get; set; }
		public string BranchId { get; set; }
		public string BranchName { get; set; }
	}
}
