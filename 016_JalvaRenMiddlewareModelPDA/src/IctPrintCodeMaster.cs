using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Label printing task header; approve_flag is N when added and Y when approved.
    /// </summary>
    public class IctPrintCodeMaster
    {
        /// <summary>
        /// 打码单号
        /// </summary>
        public virtual string sheet_no { get; set; }

        /// <summary>
        /// 营业点标识
        /// </summary>
        public virtual string branch_no { get; set; }


        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string oper_id { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime oper_date { get; set; }
        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string approve_oper { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime approve_date { get; set; }
        /// <summary>
        /// 审核标志
        /// N为新增   Y为审核
        /// </summary>
        public virtual string approve_flag { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary>
        public virtual string memo { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string up_flag { get; set; }
    }
}
