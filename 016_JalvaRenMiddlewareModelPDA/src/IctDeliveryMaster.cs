using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 送货单主表
    /// </summary>
    public class IctDeliveryMaster
    {
        /// <summary>
        /// 送货单号
        /// </summary>
        public virtual string sheet_no { get; set; }

        /// <summary>
        /// 对方站点
        /// </summary>
        public virtual string branch_no { get; set; }

        /// <summary>
        /// 站点编号
        /// </summary>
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
        /// 审核标志:N 没 Y 审
        /// </summary>
        public virtual string approve_flag { get; set; }
    }
}
