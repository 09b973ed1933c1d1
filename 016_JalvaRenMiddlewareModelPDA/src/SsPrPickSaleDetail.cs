/*
 * One detail line of a pick-up sale, with the same columns as SsPrGetItemDetailPre plus flow_id.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 提货销售单明细（销售明细表的结果行）
    /// </summary>
    public class SsPrPickSaleDetail
    {
        public string sheet_no { get; set; }
        public string flow_id { get; set; }
        public string item_no { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string unit_no { get; set; }
        /// <summary>
        /// Price, quantity, amount and deduction rate are decimals; the other columns stay strings,
        /// including the codes and flags.
        /// </summary>
        public decimal source_price { get; set; }
        public decimal sale_price { get; set; }
        public decimal sale_qty { get; set; }
        public decimal sale_amt { get; set; }
        public decimal deduct_rate { get; set; }
        public string spec_flag { get; set; }
        public string spec_flowid { get; set; }
        public string item_clsno { get; set; }
        public string res_item { get; set; }
    }
}
