using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Stock count line, joined to IctStocktakingMaster by sheet_no.
    /// </summary>
    public class IctStocktakingDetail
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual decimal flow_id { get; set; }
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
        /// 盘点日期
        /// </summary>
        public virtual DateTime check_date { get; set; }
        /// <summary>
        /// 实际盘点数量
        /// </summary>
        public virtual decimal real_qty { get; set; }
        /// <summary>
        /// Quantity from the recount, kept apart from real_qty.
        /// </summary>
        public virtual decimal recheck_qty { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary>
        public virtual string memo { get; set; }
        /// <summary>
        /// Recount flag on the line, matching the one on the header.
        /// </summary>
        public virtual string IsRecheck { get; set; }
    }
}
