using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Stock count header; check_no ties it to the count task created by IctCheckInit.
    /// </summary>
    public class IctStocktakingMaster
    {
        /// <summary>
        /// Count sheet number, different from the check_no task number.
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 盘点任务号
        /// </summary>
        public virtual string check_no { get; set; }
        /// <summary>
        /// 营业店标识
        /// </summary
        public virtual string branch_no { get; set; }
        /// <summary>
        /// 分柜标识
        /// </summary>
        public virtual string dept_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime oper_date { get; set; }
        /// <summary>
        /// 审核者
        /// </summary
        public virtual string approve_oper { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary
        public virtual DateTime approve_date { get; set; }
        /// <summary>
        /// 审核标志
        /// </summary
        public virtual string approve_flag { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary
        public virtual string memo { get; set; }
        /// <summary>
        /// 上传标志
        /// </summary>
        public virtual string up_flag { get; set; }
        /// <summary>
        /// 复盘标志
        /// </summary
        public virtual string IsRecheck { get; set; }
        /// <summary>
        /// 库区编码
        /// </summary>
        public virtual string wh_no { get; set; }
    }
}
