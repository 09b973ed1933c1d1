/*
 * Upload payload for a new goods-request sheet. One header names the in and out branches,
 * operator, total and flags. A list of CotTransferRequestDetailAddRequest lines carries the items,
 * next to an access token and a signature.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	using System.Collections.Generic;

	#region 类型注释

	/// <summary>
	///	<para>描述：新增请货单总表请求参数</para>
	/// </summary>

	#endregion

	public class CotTransferRequestAddRequest
	{
		/// <summary>
		/// Null unless supplied, since neither property has an initializer.
		/// </summary>
		public CotTransferRequestMasterAddRequest master { get; set; }
		public List<CotTransferRequestDetailAddRequest> detail { get; set; }
		public string access_token { get; set; }

		/// <summary>
		//(CustId+date+SALT) 
		// *******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}

	#region 类型注释

	/// <summary>
	/// <para>描述：请货单上传请求参数(头)</para>
	/// </summary>

	#endregion

	public class CotTransferRequestMasterAddRequest
	{
		/// <summary>
		/// up_flag and approve_flag are strings here, unlike the decimal up_flag in
		/// TransferRequestMaster.
		/// </summary>
		public virtual string sheet_no { get; set; }
		public virtual string in_branch_no { get; set; }
		public virtual string out_branch_no { get; set; }
		public virtual string oper_id { get; set; }
		public virtual string oper_date { get; set; }
		public virtual decimal total_amt { get; set; }
		public virtual string up_flag { get; set; }
		public virtual string approve_flag { get; set; }
	}
}
