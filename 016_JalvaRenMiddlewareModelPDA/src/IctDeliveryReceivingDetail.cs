namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 发收货单明细表
    /// </summary>
    public class IctDeliveryReceivingDetail
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual decimal flow_id { get; set; }

        /// <summary>
        /// 发收货单号
        /// </summary>
        public virtual string sheet_no { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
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

        /// <summary>
        /// 原始流水号
        /// </summary>
        public virtual string old_flow_id { get; set; }
    }
}
