/*
 * Payment request against a card, carrying the card id, amount, branch, order number and an
 * encrypted balance.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：小票格式实体</para>
	/// </summary>

	#endregion

	public class SsPrDvippayReq
	{
		public string card_id { get; set; }
		/// <summary>
		/// A decimal amount; the other payment fields are strings.
		/// </summary>
		public decimal trans_amt { get; set; }
		public string branch_no { get; set; }
		public string order_no { get; set; }
		public string encryptBalance { get; set; }
		public string access_token { get; set; }

		/// <summary>
		///CustId + BranchNo + order_no + SALT
		/// </summary>
		public string sig { get; set; }
	}
}
