using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Receipt header as first recorded; the date and total are strings, unlike
    /// IctReceivingNoteMaster.
    /// </summary>
    public class IctReceivingNoteMasterOri
    {
        /// <summary>
        /// 入库单号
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
        /// 供应商编号
        /// </summary>
        public virtual string supcust_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string oper_id { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        private DateTime _oper_date;
        /// <summary>
        /// Exposed as a string so an unset operation date is sent as empty text rather than a
        /// year-one timestamp.
        /// </summary>
        public virtual string oper_date
        {
            get
            {
                // The fixed pattern lets the prefix check below detect DateTime.MinValue.
                string val = _oper_date.ToString("yyyy-MM-dd HH:mm:ss");
                // A date that was never set reads back as an empty string.
                if (val.StartsWith("0001-01-01") || val.StartsWith("0001-1-01"))
                { return ""; }
                else
                { return val; }
            }
            // A null or empty value becomes DateTime.MinValue; text that cannot be parsed throws
            // FormatException.
            set { _oper_date = string.IsNullOrEmpty(value) ? DateTime.MinValue : Convert.ToDateTime(value); }
        }
        /// <summary>
        /// 经手人
        /// </summary
        public virtual string order_man { get; set; }
        /// <summary>
        /// 总金额
        /// </summary
        public virtual string total_amt { get; set; }
        /// <summary>
        /// 备忘录
        /// </summary
        public virtual string memo { get; set; }

    }
}
