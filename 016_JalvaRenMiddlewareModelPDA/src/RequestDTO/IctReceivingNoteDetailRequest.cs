/*
 * One item line of a receiving note, carried in the detail list of IctReceivingNoteRequest. Price,
 * quantity and subtotal values are decimal, while product_date is a string.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：（收货）进货单详情请求参数（体）</para>
	/// </summary>

	#endregion

	public class IctReceivingNoteDetailRequest
	{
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
		/// A string, while flow_id below is a decimal.
		/// </summary>
		public virtual string old_flowId { get; set; }
		public virtual string product_date { get; set; }
		public virtual decimal flow_id { get; set; }
	}
}
