/*
 * Branch row with the same twelve members as MaPrGetBranchListResp, except that
 * DeliveryPriceDiscount is a decimal here.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 返回datagram门店查询集合实体类
	/// </summary>
	public class MaPrGetBranchListQueryResp
	{
		public string BranchId { get; set; }
		public string BranchName { get; set; }
		public string BranchMan { get; set; }
		public string Address { get; set; }
		public string Tel { get; set; }
		public string DisplayFlag { get; set; }
		public string Property { get; set; }
		public string Dispatching { get; set; }
		public string UpbranchId { get; set; }
		public string LogbranchId { get; set; }
		public string DeliveryPriceClass { get; set; }
		/// <summary>
		/// Being a decimal, it defaults to 0 instead of null and holds a number rather than text.
		/// </summary>
		public decimal DeliveryPriceDiscount { get; set; }
	}
}
