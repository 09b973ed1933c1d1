/*
 * Detail row of a request sheet: item, unit and unit factor, with price, quantity and subtotal as
 * decimals.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 请货单明细（pda_pr_get_transferrequest_detail 的结果行）
    /// </summary>
    public class TransferRequestDetail
    {
        /// <summary>
        /// Here flow_id is a decimal, unlike the string flow_id of the sale detail and payment
        /// rows.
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
