/*
 * Operator row with identity, status, grant, role, price range, grants for branch, supplier and
 * class, and a raise-rate flag with its rate.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetOperatorListResp
	{
		public string OperId { get; set; }
		public string OperName { get; set; }
		public string OperPw { get; set; }
		/// <summary>
		/// OperStatus is the only int member, so it reads 0 when unset while the string members
		/// read null.
		/// </summary>
		public int OperStatus { get; set; }
		public string OperGrant { get; set; }
		public string OperRole { get; set; }
		public string PriceRange { get; set; }
		public string Tel { get; set; }
		public string GrantBranch { get; set; }
		public string GrantSup { get; set; }
		public string GrantCls { get; set; }
		public string PurchasePriceRaiseRateFlag { get; set; }
		public string PurchasePriceRaiseRate { get; set; }
	}
}
