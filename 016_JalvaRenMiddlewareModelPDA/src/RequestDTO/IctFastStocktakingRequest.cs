/*
 * Upload payload for a fast stocktake. The wrapper holds one header, a list of counted lines, an
 * access token and a signature. The header has no amount fields, only branch, operator, approval,
 * upload and warehouse data. Each line records the item, its unit and unit factor, a check date
 * and the counted real_qty.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	using System.Collections.Generic;

	#region 类型注释

	/// <summary>
	/// 描述：快速盘点请求参数
	/// </summary>

	#endregion

	public class IctFastStocktakingRequest
	{
		/// <summary>
		/// No initializers, so both stay null when omitted.
		/// </summary>
		public IctFastStocktakingMasterRequest master { get; set; }
		public List<IctFastStocktakingDetailRequest> detail { get; set; }
		public string access_token { get; set; }

		/// <summary>
		/// MD5(branchno+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}

	#region 类型注释

	/// <summary>
	///	<para>描述：快速盘点请求参数(头)</para>
	/// </summary>

	#endregion

	public class IctFastStocktakingMasterRequest
	{
		/// <summary>
		/// All header members are virtual strings.
		/// </summary>
		public virtual string sheet_no { get; set; }
		public virtual string branch_no { get; set; }
		public virtual string oper_id { get; set; }
		public virtual string oper_date { get; set; }
		public virtual string approve_oper { get; set; }
		public virtual string approve_date { get; set; }
		public virtual string approve_flag { get; set; }
		public virtual string memo { get; set; }
		public virtual string up_flag { get; set; }
		public virtual string wh_no { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// 描述：快速盘点请求参数(体)
	/// </summary>

	#endregion

	public class IctFastStocktakingDetailRequest
	{
		/// <summary>
		/// Line members are virtual; flow_id, unit_factor and real_qty are decimals.
		/// </summary>
		public virtual decimal flow_id { get; set; }
		public virtual string sheet_no { get; set; }
		public virtual string item_no { get; set; }
		public virtual string item_subno { get; set; }
		public virtual string unit_no { get; set; }
		public virtual decimal unit_factor { get; set; }
		/// <summary>
		/// A string, so any date format is accepted as given.
		/// </summary>
		public virtual string check_date { get; set; }
		public virtual decimal real_qty { get; set; }
		/// <summary>
		/// Line-level memo, separate from the header memo.
		/// </summary>
		public virtual string memo { get; set; }
	}
}
