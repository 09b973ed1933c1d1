/*
 * Sheet header with two branch pairs, BranchId/BranchName and BranchIdDb/BranchNameDb, plus
 * operator, date, Memo and ApproveFlag as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetPrintCodeListResp
	{
		public string SheetNo { get; set; }
		public string BranchId { get; set; }
		public string BranchName { get; set; }
		public string BranchIdDb { get; set; }
		public string BranchNameDb { get; set; }
		public string OperId { get; set; }
		public string OperDate { get; set; }
		public string Memo { get; set; }
		public string ApproveFlag { get; set; }
	}
}
