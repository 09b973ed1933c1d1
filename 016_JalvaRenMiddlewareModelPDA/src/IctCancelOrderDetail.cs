using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Return order line with original and actual price and quantity.
    /// </summary>
    public class IctCancelOrderDetail
    {
        public virtual decimal flow_id { get; set; }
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
        /// 计量单位
        /// </summary>
        public virtual string unit_no { get; set; }
        /// <summary>
        /// 单位因子
        /// </summary>
        public virtual decimal unit_factor { get; set; }
        /// <summary>
        /// 原批发价
        /// </summary>
        public virtual decimal orginal_price { get; set; }
        /// <summary>
        /// 原批发量
        /// </summary>
        public virtual decimal orginal_qty { get; set; }
        /// <summary>
        /// 实批发价
        /// </summary
        public virtual decimal actual_price { get; set; }
        /// <summary>
        /// 实际批发量
        /// </summary
        public virtual decimal actual_qty { get; set; }
        /// <summary>
        /// 小计金额
        /// </summary
        public virtual decimal sub_amt { get; set; }
        /// <summary>
        /// 原流水号
        /// </summary
        public virtual string old_flowId { get; set; }
        /// <summary>
        /// Production date of the returned goods.
        /// </summary>
        public virtual DateTime product_date { get; set; }

        /// <summary>
        /// Another quantity field, kept apart from orginal_qty and actual_qty.
        /// </summary>
        public virtual decimal qty { get; set; }

    }
}
