namespace JalvaRen.Middleware.Model.Data.Promotion
{
    /// <summary>
    /// pay_amount is what PromotionModel.SaleAmt subtracts from the item subtotals. The other
    /// fields are carried without being used in that calculation.
    /// </summary>
    public class reducecash
    {
        /// <summary>
        /// 使用折扣类型
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 使用自己类型
        /// </summary>
        public string sell_way { get; set; }
        /// <summary>
        /// 折扣券号
        /// </summary>
        public string coin_no { get; set; }
        /// <summary>
        /// 折扣券比率
        /// </summary>
        public decimal coin_rate { get; set; }
        /// <summary>
        /// 冲抵金额
        /// </summary>
        public decimal pay_amount { get; set; }
        /// <summary>
        /// 整单特价处理类型：1吊牌立减（特价做扣点）2员工价（特价不做扣点）
        /// </summary>
        public string spec_flag { get; set; }
        /// <summary>
        /// 特价审批单单号
        /// </summary>
        public string spec_flowid { get; set; }
        /// <summary>
        /// This holds several item numbers in one string. Their separator and format are not
        /// defined here.
        /// </summary>
        public string ReduceApplyItemSubNos { get; set; }
    }
}
