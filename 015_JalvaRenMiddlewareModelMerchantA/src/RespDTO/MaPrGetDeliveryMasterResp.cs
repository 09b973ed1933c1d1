/*
 * Sheet header with its branch, DBranchNo, operator, date and ApproveFlag; every value is a string
 * that defaults to null.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetDeliveryMasterResp
	{
		public string SheetNo { get; set; }
		public string BranchNo { get; set; }
		public string DBranchNo { get; set; }
		public string OperId { get; set; }
		public string OperDate { get; set; }
		public string ApproveFlag { get; set; }
	}
}
