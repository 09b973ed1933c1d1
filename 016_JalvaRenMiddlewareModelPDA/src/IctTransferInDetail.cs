namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Transfer in line, joined to IctTransferInMaster by sheet_no.
    /// </summary>
    public class IctTransferInDetail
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
        /// Sub code that goes with item_no.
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
        public virtual decimal original_price { get; set; }
        /// <summary>
        /// 原始批发量
        /// </summary>
        public virtual decimal original_qty { get; set; }
        /// <summary>
        /// 实际批发价
        /// </summary>
        public virtual decimal actual_price { get; set; }
        /// <summary>
        /// 实际批发量
        /// </summary>
        public virtual decimal actual_qty { get; set; }
        /// <summary>
        /// 小计金额
        /// </summary>
        public virtual decimal sub_amt { get; set; }
    }
}
