using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Goods receipt line; maozhong is the gross weight and qupi the tare.
    /// </summary>
    public class IctReceivingNoteDetail
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual decimal flow_id { get; set; }
        /// <summary>
        /// 入库单号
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
        public virtual decimal orginal_price { get; set; }
        /// <summary>
        /// 原始批发量
        /// </summary>
        public virtual decimal orginal_qty { get; set; }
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
        public virtual string old_flowId { get; set; }

        /// <summary>
        /// 生产日期
        /// </summary
        public virtual DateTime product_date { get; set; }

        /// <summary>
        /// 毛重
        /// </summary
        public virtual decimal maozhong { get; set; }

        /// <summary>
        /// 去皮
        /// </summary
        public virtual decimal qupi { get; set; }
    }
}
