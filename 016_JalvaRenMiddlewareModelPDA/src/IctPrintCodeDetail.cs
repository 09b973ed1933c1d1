namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Label printing line; real_qty is the number of labels to print.
    /// </summary>
    public class IctPrintCodeDetail
    {
        /// <summary>
        /// 序号
        /// </summary>
        public virtual decimal flow_id { get; set; }

        /// <summary>
        /// 打码任务号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>

        public virtual string item_no { get; set; }

        /// <summary>
        /// 辅编号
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
        /// 备忘录
        /// </summary>
        public virtual string memo { get; set; }

        /// <summary>
        /// 打码数量
        /// </summary>
        public virtual decimal real_qty { get; set; }

        /// <summary>
        /// 零售价
        /// </summary
        public virtual decimal sale_price { get; set; }
    }
}
