namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 送货单详细表
    /// </summary>
    public class IctDeliveryDetail
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual decimal flow_id { get; set; }

        /// <summary>
        /// 送货单号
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
        /// 计量单位
        /// </summary>
        public virtual string unit_no { get; set; }

        /// <summary>
        /// 单位因子
        /// </summary>
        public virtual decimal unit_factor { get; set; }

        /// <summary>
        /// 实批发价
        /// </summary>
        public virtual decimal actural_price { get; set; }

        /// <summary>
        /// 实批发量
        /// </summary>
        public virtual decimal actural_qty { get; set; }

        /// <summary>
        /// 小计金额
        /// </summary>
        public virtual decimal sub_amt { get; set; }
    }
}
