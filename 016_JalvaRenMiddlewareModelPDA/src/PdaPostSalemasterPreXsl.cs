using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 销售流水主表
    /// </summary>
    public class PdaPostSalemasterPreXsl
    {
        /// <summary>
        /// 流水编号
        /// </summary>
        public virtual string flow_no { get; set; }
        /// <summary>
        /// 营业站标识
        /// </summary>
        public virtual string branch_no { get; set; }
        /// <summary>
        /// 合计金额
        /// </summary>
        public virtual decimal sale_amount { get; set; }
        /// <summary>
        /// 收款员
        /// </summary>
        public virtual string cashier_no { get; set; }
        /// <summary>
        /// 交易日期
        /// </summary>
        public virtual DateTime oper_date { get; set; }
        /// <summary>
        /// 交易设备号
        /// </summary>
        public virtual string pda_no { get; set; }
        /// <summary>
        /// 上传标志  N 未上传，Y 已上传
        /// </summary>
        public virtual string up_flag { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary>
        public virtual string memo { get; set; }
        /// <summary>
        /// 审核标志
        /// </summary>
        public virtual string approve_flag { get; set; }
    }
}
