/*
 * One payment line of a pick-up sale, carrying sheet_no and flow_id; pay_amt is the only decimal
 * and every other column is a string.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 提货销售单付款明细（付款流水的结果行）
    /// </summary>
    public class SsPrPickPayDetail
    {
        public string sheet_no { get; set; }
        public string flow_id { get; set; }
        public string pay_way { get; set; }
        public decimal pay_amt { get; set; }
        public string coin_no { get; set; }
        public string sell_way { get; set; }
        public string trade_no { get; set; }
        public string vip_no { get; set; }
    }
}
