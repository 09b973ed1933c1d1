/*
 * Result row of an item preview; its columns match the sale-detail row SsPrPickSaleDetail except
 * that it has no flow_id.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 商品预览（ss_pr_get_item_detail_pre 的结果行，字段同销售明细）
    /// </summary>
    public class SsPrGetItemDetailPre
    {
        public string sheet_no { get; set; }
        public string item_no { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string unit_no { get; set; }
        /// <summary>
        /// The columns from source_price through deduct_rate are decimals; all the other columns
        /// are kept as strings.
        /// </summary>
        public decimal source_price { get; set; }
        public decimal sale_price { get; set; }
        public decimal sale_qty { get; set; }
        public decimal sale_amt { get; set; }
        public decimal deduct_rate { get; set; }
        public string spec_flag { get; set; }
        public string spec_flowid { get; set; }
        public string res_item { get; set; }
        public string item_clsno { get; set; }
    }
}
