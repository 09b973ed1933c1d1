/*
 * Upload payload for a sales return ticket. The wrapper holds one header (master), a list of item
 * lines (detail), an access token and a signature. The header carries sheet-level amounts
 * (discount, real, total and paid), operator and approval data, and upload and approval flags.
 * Each detail line carries item identifiers, unit conversion, original and actual price and
 * quantity, and a line subtotal. Both levels carry sheet_no.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	using System.Collections.Generic;

	#region 类型注释

	/// <summary>
	///	<para>描述：退货单上传请求参数（退总单）</para>
	/// </summary>

	#endregion

	public class CanceltSalesTicketRequest
	{
		/// <summary>
		/// Has no initializer, so it stays null when the incoming data omits it; the same holds for
		/// detail.
		/// </summary>
		public CanceltSalesTicketMasterRequest master { get; set; }
		public List<CanceltSalesTicketDetailRequest> detail { get; set; }
		public string access_token { get; set; }

		/// <summary>
		/// MD5加密(CustId+detail.ItemSubNo + detail.ActualQty)+SALT
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// <para>描述：退货单上传请求参数（退总单）（主表）</para>
	/// </summary>

	#endregion

	public class CanceltSalesTicketMasterRequest
	{
		/// <summary>
		/// All header members are virtual auto-properties; dates and flags are kept as strings, and
		/// only the amounts are decimal.
		/// </summary>
		public virtual string sheet_no { get; set; }
		public virtual string branch_no { get; set; }
		public virtual string voucher_no { get; set; }
		public virtual string cust_no { get; set; }
		public virtual decimal discount { get; set; }
		public virtual decimal real_amt { get; set; }
		public virtual decimal total_amt { get; set; }
		public virtual decimal paid_amt { get; set; }
		public virtual string oper_id { get; set; }
		public virtual string oper_date { get; set; }
		public virtual string sale_man { get; set; }
		public virtual string approve_oper { get; set; }
		public virtual string approve_date { get; set; }
		public virtual string approve_flag { get; set; }
		public virtual string up_flag { get; set; }
		public virtual string memo { get; set; }
		public virtual string orderType { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// <para>描述：退货单上传请求参数（退总单）(体)</para>
	/// </summary>

	#endregion

	public class CanceltSalesTicketDetailRequest
	{
		/// <summary>
		/// Virtual like the header; flow_id is a decimal and prices, quantities and sub_amt are
		/// decimals too.
		/// </summary>
		public virtual decimal flow_id { get; set; }
		public virtual string sheet_no { get; set; }
		public virtual string item_no { get; set; }
		public virtual string item_subno { get; set; }
		public virtual string unit_no { get; set; }
		public virtual decimal unit_factor { get; set; }
		public virtual decimal original_price { get; set; }
		public virtual decimal original_qty { get; set; }
		public virtual decimal actual_price { get; set; }
		public virtual decimal actual_qty { get; set; }
		public virtual decimal sub_amt { get; set; }
		/// <summary>
		/// Kept as a string, unlike the decimal flow_id above.
		/// </summary>
		public virtual string old_flowId { get; set; }
		public virtual decimal qty { get; set; }
	}
}
