using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 一体调盘点主表
    /// </summary>
    public class IctFastStocktakingMaster
    {
        /// <summary>
        /// 盘点单编号
        /// </summary>
        public virtual string sheet_no { get; set; }

        /// <summary>
        /// 盘点站点
        /// </summary>
        public virtual string branch_no { get; set; }

        /// <summary>
        /// 操作员
        /// 操作员编号（上传需要：操作员编号、操作员姓名、密码MD5）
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
        /// <summary>
        /// 库区编码
        /// </summary>
        public virtual string wh_no { get; set; }
    }
}
