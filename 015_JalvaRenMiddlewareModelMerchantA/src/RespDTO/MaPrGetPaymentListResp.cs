/*
 * Pairs a PayWay code with its PayName and PayFlag, all as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 返回datagram支付方式列表集合实体类
	/// </summary>
	public class MaPrGetPaymentListResp
	{
		public string PayWay { get; set; }
		public string PayName { get; set; }
		public string PayFlag { get; set; }
	}
}
