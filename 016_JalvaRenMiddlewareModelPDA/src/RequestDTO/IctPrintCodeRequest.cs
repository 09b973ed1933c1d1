/*
 * Payload for printing price labels, shaped like a stocktake upload. One header carries the sheet,
 * branch, operator, date and memo. A list of lines carries item numbers with a quantity and a sale
 * price. An access token and signature complete it.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	using System.Collections.Generic;

	#region 类型注释

	/// <summary>
	///	<para>描述：打印价签快速盘点单总单请求参数</para>
	/// </summary>

	#endregion

	public class IctPrintCodeRequest
	{
		/// <summary>
		/// Null unless supplied, since there is no initializer.
		/// </summary>
		public IctPrintCodeMasterRequest master { get; set; }
		public List<IctPrintCodeDetailRequest> detail { get; set; }
		public string access_token { get; set; }

		/// <summary>
		/// MD5(branchno+CustId+SALT)
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// 描述：打印价签快速盘点单总单请求参数(头)
	/// </summary>

	#endregion

	public class IctPrintCodeMasterRequest
	{
		public virtual string sheet_no { get; set; }
		public virtual string branch_no { get; set; }
		public virtual string oper_id { get; set; }
		public virtual string oper_date { get; set; }
		public virtual string memo { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// 描述：打印价签快速盘点单总单请求参数(体)
	/// </summary>

	#endregion

	public class IctPrintCodeDetailRequest
	{
		/// <summary>
		/// Lines have no flow_id or unit fields; each is keyed by sheet and item numbers.
		/// </summary>
		public virtual string sheet_no { get; set; }
		public virtual string item_no { get; set; }
		public virtual string item_subno { get; set; }
		/// <summary>
		/// real_qty and sale_price are strings here, not decimals.
		/// </summary>
		public virtual string real_qty { get; set; }
		public virtual string sale_price { get; set; }
	}
}
