using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 一体调盘点单详细表
    /// </summary>
    public class IctFastStocktakingDetail
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual decimal flow_id { get; set; }

        /// <summary>
        /// 盘点单编号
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
        /// 盘点日期
        /// </summary>
        public virtual DateTime check_date { get; set; }

        /// <summary>
        /// 实际盘点数量
        /// </summary>
        public virtual decimal real_qty { get; set; }

        /// <summary>
        /// 备忘录
        /// </summary>
        public virtual string memo { get; set; }
    }
}
