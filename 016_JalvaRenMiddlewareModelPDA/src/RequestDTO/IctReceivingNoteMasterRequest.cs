/*
 * Header of a receiving note, used as IctReceivingNoteRequest.master. It carries the sheet,
 * branch, supplier customer, operator, approval and upload data. total_amt is its only decimal.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	/// <para>描述：（收货）进货单请求参数（头）</para>
	/// </summary>

	#endregion

	public class IctReceivingNoteMasterRequest
	{
		/// <summary>
		/// Virtual string members; dates and flags are not parsed here.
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
	}
}
