/*
 * Upload payload for a return order. The wrapper holds one header, a list of item lines, an access
 * token and a signature. The header adds the supplier customer number, order person and warehouse
 * number to the usual sheet, approval and upload fields. Each line carries item and unit
 * identifiers, original and actual price and quantity, a subtotal and a product date.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	using System.Collections.Generic;

	#region 类型注释

	/// <summary>
	/// 描述：退货单上传请求参数（退总单）
	/// </summary>

	#endregion

	public class IctCancelOrderRequest
	{
		/// <summary>
		/// No initializers, so master and detail stay null when omitted.
		/// </summary>
		public IctCancelOrderMasterRequest master { get; set; }
		public List<IctCancelOrderDetailRequest> detail { get; set; }
		public string access_token { get; set; }

		/// <summary>
		/// MD5(branchno+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// <para>描述：退货单上传请求参数（退总单）(头)</para>
	/// </summary>

	#endregion

	public class IctCancelOrderMasterRequest
	{
		/// <summary>
		/// Header members are virtual; total_amt is the only decimal, and every other member is a
		/// string.
		/// </summary>
		public virtual string sheet_no { get; set; }
		public virtual string branch_no { get; set; }
		public virtual string voucher_no { get; set; }
		public virtual string supcust_no { get; set; }
		public virtual string oper_id { get; set; }
		public virtual string oper_date { get; set; }
		public virtual string order_man { get; set; }
		public virtual decimal total_amt { get; set; }
		public virtual string approve_oper { get; set; }
		public virtual string approve_date { get; set; }
		public virtual string approve_flag { get; set; }
		public virtual string memo { get; set; }
		public virtual string up_flag { get; set; }
		public virtual string orderType { get; set; }
		/// <summary>
		/// Warehouse number, present here but absent from the sales-return header.
		/// </summary>
		public virtual string wh_no { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// <para>描述：退货单上传请求参数（退总单）（体）</para>
	/// </summary>

	#endregion

	public class IctCancelOrderDetailRequest
	{
		/// <summary>
		/// Line members are virtual; flow_id, unit_factor, prices, quantities and sub_amt are
		/// decimals.
		/// </summary>
		public virtual decimal flow_id { get; set; }
		public virtual string sheet_no { get; set; }
		public virtual string item_no { get; set; }
		public virtual string item_subno { get; set; }
		public virtual string unit_no { get; set; }
		public virtual decimal unit_factor { get; set; }
		public virtual decimal orginal_price { get; set; }
		public virtual decimal orginal_qty { get; set; }
		public virtual decimal actual_price { get; set; }
		public virtual decimal actual_qty { get; set; }
		public virtual decimal sub_amt { get; set; }
		/// <summary>
		/// A string, while flow_id is a decimal.
		/// </summary>
		public virtual string old_flowid { get; set; }
		/// <summary>
		/// Kept as a string; no date parsing happens in this type.
		/// </summary>
		public virtual string product_date { get; set; }
		public virtual decimal qty { get; set; }
	}
}
