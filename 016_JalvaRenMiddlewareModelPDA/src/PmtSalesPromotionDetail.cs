/*
 * Holds one detail row of a promotion sheet as virtual properties: the item, its old and new
 * prices, discount and buy quantities, a date window and unit fields, with no checks between them.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    public class PmtSalesPromotionDetail
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual decimal flow_id { get; set; }
        /// <summary>
        /// 促销单编号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public virtual string item_no { get; set; }
        /// <summary>
        /// 原销售价格
        /// </summary>
        public virtual decimal old_price { get; set; }
        /// <summary>
        /// 修改后价格
        /// </summary>
        public virtual decimal new_price { get; set; }
        /// <summary>
        /// 打折数量
        /// </summary>
        public virtual decimal discount { get; set; }
        /// <summary>
        /// 买赠数量
        /// </summary>
        public virtual decimal buy_qnty { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset window reads as DateTime.MinValue, and nothing
        /// here checks that start_date comes before end_date.
        /// </summary>
        public virtual DateTime start_date { get; set; }
        public virtual DateTime end_date { get; set; }
        public virtual string item_subno { get; set; }
        public virtual string unit_no { get; set; }
        public virtual decimal unit_factor { get; set; }
    }
}
