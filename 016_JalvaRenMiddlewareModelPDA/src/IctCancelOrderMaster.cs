using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Return order header, joined to IctCancelOrderDetail by sheet_no; approve_flag goes from N to
    /// Y.
    /// </summary>
    public class IctCancelOrderMaster
    {
        /// <summary>
        /// 单据号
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
        /// Supplier or customer code on the return.
        /// </summary>
        public virtual string supcust_no { get; set; }
        public virtual string oper_id { get; set; }
        public virtual DateTime oper_date { get; set; }
        /// <summary>
        /// 经手人
        /// </summary>
        public virtual string order_man { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public virtual decimal total_amt { get; set; }
        /// <summary>
        /// 审核者
        /// </summary>
        public virtual string approve_oper { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary
        public virtual DateTime approve_date { get; set; }
        /// <summary>
        /// 审核标志 新增后为N 审核后为Y
        /// </summary
        public virtual string approve_flag { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary
        public virtual string memo { get; set; }

        /// <summary>
        /// Upload flag for the return.
        /// </summary>
        public virtual string up_flag { get; set; }
        /// <summary>
        /// Order type, kept as plain text.
        /// </summary>
        public virtual string orderType { get; set; }
        /// <summary>
        /// 库区编码
        /// </summary>
        public virtual string wh_no { get; set; }
    }
}
