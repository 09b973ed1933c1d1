/*
 * Branch row whose twelve members are all strings, mirroring MaPrGetBranchListQueryResp apart from
 * the type of DeliveryPriceDiscount.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 返回datagram门店集合实体类
	/// </summary>
	public class MaPrGetBranchListResp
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
		/// Kept as text here, so converting between the two branch types needs this value parsed or
		/// formatted.
		/// </summary>
		public string DeliveryPriceDiscount { get; set; }
	}
}
