/*
 * Pairs a branch number with its name; both default to null.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class GetFreashPrBillPurchaseBillResp4
	{
		public string BranchNo { get; set; }

		public string BranchName { get; set; }
	}

}
