namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Transfer out line as first recorded; its fields are spelled actural_price and actural_qty,
    /// unlike IctTransferOutDetail.
    /// </summary>
    public class IctTransferOutOriDetail
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual decimal flow_id { get; set; }
        /// <summary>
        /// 调拨单号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary
        public virtual string item_no { get; set; }
        /// <summary>
        /// 商品辅编号
        /// </summary>
        public virtual string item_subno { get; set; }
        /// <summary>
        /// 批发单位
        /// </summary>
        public virtual string unit_no { get; set; }
        /// <summary>
        /// 单位因子
        /// </summary>
        public virtual decimal unit_factor { get; set; }
        /// <summary>
        /// 原始批发价
        /// </summary>
        public virtual decimal actural_price { get; set; }
        /// <summary>
        /// 原始批发量
        /// </summary>
        public virtual decimal actural_qty { get; set; }
        /// <summary>
        /// 小计金额
        /// </summary>
        public virtual decimal sub_amt { get; set; }

    }
}
