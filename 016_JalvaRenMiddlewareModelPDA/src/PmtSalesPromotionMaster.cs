using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Promotion header; start_date and end_date set the period the sheet applies.
    /// </summary>
    public class PmtSalesPromotionMaster
    {
        /// <summary>
        /// 促销单编号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 营业点编号
        /// </summary>
        public virtual string branch_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 满消费客户
        /// </summary>
        public virtual string cust_no { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual DateTime start_date { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public virtual DateTime end_date { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime oper_date { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary>
        public virtual string memo { get; set; }
    }
}
