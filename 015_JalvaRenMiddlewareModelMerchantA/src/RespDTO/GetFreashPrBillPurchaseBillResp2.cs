/*
 * One branch's quantities and memo for an item; instances are collected in
 * GetFreashPrBillPurchaseBillResp3.ItemExtInfo, and each repeats its ItemId.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class GetFreashPrBillPurchaseBillResp2
	{

		public string BranchNo { get; set; }
		public string BranchName { get; set; }
		public string ItemId { get; set; }
		public string RequestQty { get; set; }
		public string SaleQty { get; set; }
		public string DeliverQty { get; set; }
		public string Memo { get; set; }
	}
}
