namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 结算流水表
    /// </summary>
    public class PdaPostPayflowPreXsl
    {
        
        /// <summary>
        /// 流水编号
        /// </summary>
        public virtual string flow_no { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public virtual int flow_id { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        public virtual decimal pay_amount { get; set; }
        /// <summary>
        /// 付款代码
        /// </summary>
        public virtual string coin_no { get; set; }
        /// <summary>
        /// 付款类型
        /// 现金、银联、微信、支付宝
        /// </summary>
        public virtual string sell_way { get; set; }

    }
}
