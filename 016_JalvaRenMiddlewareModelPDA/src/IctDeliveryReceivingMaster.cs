using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 发收货单主表
    /// </summary>
    public class IctDeliveryReceivingMaster
    {
        /// <summary>
        /// 发收货单号
        /// </summary>
        public virtual string sheet_no { get; set; }

        /// <summary>
        /// 凭证号
        /// </summary>
        public virtual string voucher_no { get; set; }

        /// <summary>
        /// 当前站点编号
        /// </summary>
        public virtual string branch_no { get; set; }

        /// <summary>
        /// 对方站点编号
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
        /// 经手人
        /// </summary>
        public virtual string order_man { get; set; }

        /// <summary>
        /// 总金额
        /// </summary>
        public virtual decimal total_amt { get; set; }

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
        /// 已上传标志
        /// </summary>
        public virtual string up_flag { get; set; }

        /// <summary>
        /// 原始流水号
        /// </summary>
        public virtual string old_flowid { get; set; }
        /// <summary>
        /// 库区编码
        /// </summary>
        public virtual string wh_no { get; set; }
    }
}
