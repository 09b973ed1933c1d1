/*
 * Upload payload for a stocktake sheet. The wrapper holds one header, a list of counted lines, an
 * access token and a signature. Each line carries a first count (real_qty) and a second count
 * (recheck_qty), plus a recheck marker.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	using System.Collections.Generic;

	#region 类型注释

	/// <summary>
	/// <para>描述：盘点单总单上传请求参数</para>
	/// </summary>

	#endregion

	public class IctStocktakingRequest
	{
		/// <summary>
		/// No initializers, so master and detail stay null when omitted.
		/// </summary>
		public IctStocktakingMasterRequest master { get; set; }
		public List<IctStocktakingDetailRequest> detail { get; set; }
		public string access_token { get; set; }

		/// <summary>
		/// MD5(branchno+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// <para>描述：盘点单总单上传请求参数（体）</para>
	/// </summary>

	#endregion

	public class IctStocktakingDetailRequest
	{
		/// <summary>
		/// Virtual line members; flow_id, unit_factor and both quantities are decimals.
		/// </summary>
		public virtual decimal flow_id { get; set; }
		public virtual string sheet_no { get; set; }
		public virtual string item_no { get; set; }
		public virtual string item_subno { get; set; }
		public virtual string unit_no { get; set; }
		public virtual decimal unit_factor { get; set; }
		public virtual string check_date { get; set; }
		public virtual decimal real_qty { get; set; }
		public virtual decimal recheck_qty { get; set; }
		public virtual string memo { get; set; }
		/// <summary>
		/// A string marker, not a bool, so any text value passes through unchanged.
		/// </summary>
		public virtual string IsRecheck { get; set; }
	}
}
