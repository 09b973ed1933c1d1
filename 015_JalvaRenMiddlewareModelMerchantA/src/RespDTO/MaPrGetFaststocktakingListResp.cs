/*
 * Sheet header with branch, operator id and name, date and ApproveFlag; every value is a string
 * that defaults to null.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetFaststocktakingListResp
	{
		public string SheetNo { get; set; }
		public string BranchId { get; set; }
		public string BranchName { get; set; }
		public string OperId { get; set; }
		public string OperDate { get; set; }
		public string ApproveFlag { get; set; }
		public string OperName { get; set; }
	}
}
