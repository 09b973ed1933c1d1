/*
 * Payload for confirming receipt of a delivery sheet. The wrapper holds one header, a list of item
 * lines, an access token and a signature. Unlike the other upload wrappers, the header and each
 * detail line also declare their own sig. A serializer therefore reads and writes a separate
 * signature at each of the three levels. The header links two branches through branch_no and
 * d_branch_no.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	using System.Collections.Generic;

	#region 类型注释

	/// <summary>
	///	<para>描述：确认配送单请求参数</para>
	/// </summary>

	#endregion

	public class IctDeliveryReceivingRequest
	{
		/// <summary>
		/// Null unless supplied; neither collection nor header is pre-created.
		/// </summary>
		public IctDeliveryReceivingMasterRequest master { get; set; }
		public List<IctDeliveryReceivingDetailRequest> detail { get; set; }
		public string access_token { get; set; }

		/// <summary>
		/// MD5(branchno+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}

	#region 类型注释

	/// <summary>
	///	<para>描述：确认配送单请求参数(头)</para>
	/// </summary>

	#endregion

	public class IctDeliveryReceivingMasterRequest
	{
		/// <summary>
		/// Virtual header members; total_amt is the only decimal.
		/// </summary>
		public virtual string sheet_no { get; set; }
		public virtual string voucher_no { get; set; }
		public virtual string branch_no { get; set; }
		/// <summary>
		/// A second branch number, kept alongside branch_no.
		/// </summary>
		public virtual string d_branch_no { get; set; }
		public virtual string oper_id { get; set; }
		public virtual string oper_date { get; set; }
		public virtual string order_man { get; set; }
		public virtual decimal total_amt { get; set; }
		public virtual string approve_oper { get; set; }
		public virtual string approve_date { get; set; }
		public virtual string approve_flag { get; set; }
		public virtual string memo { get; set; }
		public virtual string up_flag { get; set; }
		/// <summary>
		/// The header carries old_flowid, a string, in addition to the line-level old_flow_Id.
		/// </summary>
		public virtual string old_flowid { get; set; }
		public virtual string wh_no { get; set; }

		/// <summary>
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// 	<para>描述：确认配送单请求参数（体）</para>
	/// </summary>

	#endregion

	public class IctDeliveryReceivingDetailRequest
	{
		/// <summary>
		/// Virtual line members with decimal price, quantity and subtotal values.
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
		public virtual string old_flow_Id { get; set; }
		/// <summary>
		/// A plain, non-virtual property, unlike the other line members, and separate from the
		/// wrapper's sig.
		/// </summary>
		public string sig { get; set; }
	}
}
