/*
 * One item line of a goods-request upload, carried in the detail list of
 * CotTransferRequestAddRequest.
 */
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：请货单上传请求参数(总添加)</para>
	/// </summary>

	#endregion

	public class CotTransferRequestDetailAddRequest
	{
		public virtual decimal flow_id { get; set; }
		public virtual string sheet_no { get; set; }
		public virtual string item_no { get; set; }
		public virtual string item_subno { get; set; }
		public virtual string unit_no { get; set; }
		public virtual decimal unit_factor { get; set; }
		/// <summary>
		/// Price, quantity and sub_amt are decimals; unit_factor holds the unit conversion for
		/// unit_no.
		/// </summary>
		public virtual decimal actural_price { get; set; }
		public virtual decimal actural_qty { get; set; }
		public virtual decimal sub_amt { get; set; }
	}
}
