using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Sales ticket header; sheet_no ties it to SmtSalesTicketDetail lines, and discount, real_amt,
    /// total_amt and paid_amt are separate amounts.
    /// </summary>
    public class SmtSalesTicketMaster
    {
        /// <summary>
        /// 交易号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 营业点编号
        /// </summary>
        public virtual string branch_no { get; set; }
        /// <summary>
        /// 凭证号
        /// </summary>
        public virtual string voucher_no { get; set; }
        /// <summary>
        /// 客户号
        /// </summary>
        public virtual string cust_no { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public virtual decimal discount { get; set; }
        /// <summary>
        /// 实际应收
        /// </summary>
        public virtual decimal real_amt { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public virtual decimal total_amt { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public virtual decimal paid_amt { get; set; }
        /// <summary>
        /// 收款员
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime oper_date { get; set; }
        /// <summary>
        /// 经手人
        /// </summary>
        public virtual string sale_man { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string approve_oper { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public virtual DateTime approve_date { get; set; }
        /// <summary>
        /// 审核标志
        /// </summary>
        public virtual string approve_flag { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string up_flag { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary
        public virtual string memo { get; set; }
    }
}
