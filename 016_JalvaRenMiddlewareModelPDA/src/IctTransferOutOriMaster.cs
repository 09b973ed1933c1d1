using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Short transfer out header as first recorded, without voucher, approver or warehouse area.
    /// </summary>
    public class IctTransferOutOriMaster
    {
        /// <summary>
        /// 调拨单号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 营业点编号
        /// </summary>
        public virtual string branch_no { get; set; }
        public virtual string d_branch_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime oper_date { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public virtual decimal total_amt { get; set; }
        /// <summary>
        /// 审核标志
        /// </summary>
        public virtual string approve_flag { get; set; }
    }
}
