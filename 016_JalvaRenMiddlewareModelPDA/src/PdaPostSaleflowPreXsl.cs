namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 销售流水表
    /// </summary>
    public class PdaPostSaleflowPreXsl
    {
       /// <summary>
        /// 主表销售单
        /// </summary>
        public virtual string flow_no { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public virtual int flow_id{ get; set; }
        /// <summary>
        /// 零售价
        /// </summary>
        public virtual decimal sale_price{ get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public virtual decimal sale_qty{ get; set; }
        /// <summary>
        /// 小计金额
        /// </summary>
        public virtual decimal sale_money{ get; set; }
        /// <summary>
        /// 商品编码    商品编码
        /// </summary>
        public virtual string item_no{ get; set; }
        /// <summary>
        /// 商品辅编码  商品辅编码
        /// </summary>
        public virtual string item_subno{ get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public virtual string unit_no{ get; set; }

    }
}
