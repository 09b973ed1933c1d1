/*
 * Device record tying an IMEI to a branch, customer and product codes.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaDeviceImeiResp
	{
		public int DeviceId { get; set; }

		public string IMEI { get; set; }

		public string BranchNo { get; set; }

		public string CustId { get; set; }

		public string ProductCode { get; set; }

		public string ProductCodeForMerchantAssistant { get; set; }

		/// <summary>
		/// Has no setter, so every instance reports "1" and the value cannot be assigned.
		/// </summary>
		public string Flag
		{
			get { return "1"; }
		}
	}
}
