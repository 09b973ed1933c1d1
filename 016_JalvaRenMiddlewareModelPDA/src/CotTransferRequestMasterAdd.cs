/*
 * Holds one transfer request header: sheet number, target and source branch codes, operator, date,
 * total amount and the approve_flag and up_flag strings, all as virtual properties without logic.
 */
using System;

namespace JalvaRen.Middleware.Model.PDA
{
    public class CotTransferRequestMasterAdd
    {
        public virtual string sheet_no { get; set; }

        /// <summary>
        /// 目标营业点（营业点编码）
        /// </summary>
        public virtual string in_branch_no { get; set; }

        /// <summary>
        /// 转出营业点（营业点编码）
        /// </summary>
        public virtual string out_branch_no { get; set; }

        public virtual string oper_id { get; set; }

        public virtual DateTime oper_date { get; set; }

        public virtual decimal total_amt { get; set; }

        public virtual string approve_flag { get; set; }

        public virtual string up_flag { get; set; }
    }
}
