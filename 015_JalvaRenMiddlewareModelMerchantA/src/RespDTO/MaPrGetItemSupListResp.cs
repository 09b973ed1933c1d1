/*
 * Links an item and barcode at a branch to a SupId and its PurchasePrice, all as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 返回datagram商品供应商列表集合实体类
	/// </summary>
	public class MaPrGetItemSupListResp
	{
		public string ItemId { get; set; }
		public string BranchId { get; set; }
		public string Barcode { get; set; }
		public string SupId { get; set; }
		public string PurchasePrice { get; set; }
	}
}
