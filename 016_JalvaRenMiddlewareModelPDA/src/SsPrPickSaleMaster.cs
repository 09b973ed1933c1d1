/*
 * Master row of a pick-up sale; sale_amt is the only decimal, and oper_date is kept as a string,
 * so callers parse the date themselves.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 提货销售单表头（销售主表的结果行）
    /// </summary>
    public class SsPrPickSaleMaster
    {
        public string flow_no { get; set; }
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public string vip_no { get; set; }
        public decimal sale_amt { get; set; }
        public string cashier_no { get; set; }
        public string oper_date { get; set; }
        public string cash_no { get; set; }
        public string up_flag { get; set; }
        public string memo { get; set; }
    }
}
