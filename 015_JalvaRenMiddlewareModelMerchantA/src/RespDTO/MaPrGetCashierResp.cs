/*
 * Cashier row holding identity, SpecFlag, DctLimitedGrant and AmtLimitedGrant as strings; nothing
 * here checks or converts them.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 返回datagram收款员集合实体类
	/// </summary>
	public class MaPrGetCashierResp
	{
		public string CashierId { get; set; }
		public string CashierName { get; set; }
		public string CashierPw { get; set; }
		public string SpecFlag { get; set; }
		public string DctLimitedGrant { get; set; }
		public string AmtLimitedGrant { get; set; }
	}
}
