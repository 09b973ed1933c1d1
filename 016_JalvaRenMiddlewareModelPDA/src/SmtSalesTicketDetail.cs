namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Sales ticket line, joined to its header by sheet_no; flow_id orders the lines within a
    /// sheet.
    /// </summary>
    public class SmtSalesTicketDetail
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual decimal flow_id { get; set; }
        /// <summary>
        /// 交易号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary
        public virtual string item_no { get; set; }
        /// <summary>
        /// Sub code next to item_no; a line is named by both codes together.
        /// </summary>
        public virtual string item_subno { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public virtual string unit_no { get; set; }
        /// <summary>
        /// 单位因子
        /// </summary>
        public virtual decimal unit_factor { get; set; }
        /// <summary>
        /// 原始零售价
        /// </summary
        public virtual decimal original_price { get; set; }
        /// <summary>
        /// 原始销售量
        /// </summary
        public virtual decimal original_qty { get; set; }
        /// <summary>
        /// 实际零售价
        /// </summary
        public virtual decimal actual_price { get; set; }
        /// <summary>
        /// 实际销售量
        /// </summary
        public virtual decimal actual_qty { get; set; }
        /// <summary>
        /// 小计金额
        /// </summary
        public virtual decimal sub_amt { get; set; }
        /// <summary>
        /// 原始流水号
        /// </summary
        public virtual string old_flowId { get; set; }
        /// <summary>
        /// Count of items given free on this line, separate from the sold quantity.
        /// </summary>
        public virtual decimal presentcount { get; set; }
    }
}
