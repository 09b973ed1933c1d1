/*
 * Goods-request upload with plain, non-virtual properties. It holds a token, a signature, one
 * TransferRequestMaster header and a list of TransferRequestDetail lines. It mirrors the
 * CotTransferRequestAddRequest shape, apart from the header's up_flag type.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	using System.Collections.Generic;

	#region 类型注释

	/// <summary>
	///	<para>描述：请货单上传请求参数</para>
	/// </summary>

	#endregion

	public class TransferRequestRequest
	{
		public string access_token { get; set; }

		public string sig { get; set; }

		/// <summary>
		/// Null unless supplied; no header or list is pre-created.
		/// </summary>
		public TransferRequestMaster master { get; set; }

		public List<TransferRequestDetail> detail { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// <para>描述：请货单上传请求参数(头)</para>
	/// </summary>

	#endregion

	public class TransferRequestMaster
	{
		/// <summary>
		/// Header fields; in_branch_no and out_branch_no name the two branches.
		/// </summary>
		public string sheet_no { get; set; }
		public string in_branch_no { get; set; }
		public string out_branch_no { get; set; }
		public string oper_id { get; set; }
		public string oper_date { get; set; }
		public decimal total_amt { get; set; }
		/// <summary>
		/// A decimal here, whereas CotTransferRequestMasterAddRequest declares up_flag as a string.
		/// </summary>
		public decimal up_flag { get; set; }

		public string approve_flag { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// <para>描述：请货单上传请求参数(体)</para>
	/// </summary>

	#endregion

	public class TransferRequestDetail
	{
		/// <summary>
		/// Line members use the same names and types as CotTransferRequestDetailAddRequest, without
		/// virtual.
		/// </summary>
		public decimal flow_id { get; set; }
		public string sheet_no { get; set; }
		public string item_no { get; set; }
		public string item_subno { get; set; }
		public string unit_no { get; set; }
		public decimal unit_factor { get; set; }
		public decimal actural_price { get; set; }
		public decimal actural_qty { get; set; }
		public decimal sub_amt { get; set; }
	}
}
