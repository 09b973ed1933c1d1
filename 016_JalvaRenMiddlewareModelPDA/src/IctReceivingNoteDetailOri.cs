using System;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// Receipt line as first recorded; product_date is a string property that is empty when the
    /// date is unset.
    /// </summary>
    public class IctReceivingNoteDetailOri
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual decimal flow_id { get; set; }
        /// <summary>
        /// 入库单号
        /// </summary>
        public virtual string sheet_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary
        public virtual string item_no { get; set; }
        /// <summary>
        /// 商品辅编号
        /// </summary>
        public virtual string item_subno { get; set; }
        /// <summary>
        /// 批发单位
        /// </summary>
        public virtual string unit_no { get; set; }
        /// <summary>
        /// 单位因子
        /// </summary>
        public virtual decimal unit_factor { get; set; }
        /// <summary>
        /// 原始批发价
        /// </summary>
        public virtual decimal orginal_price { get; set; }
        /// <summary>
        /// 原始批发量
        /// </summary>
        public virtual decimal orginal_qty { get; set; }
        /// <summary>
        /// 实际批发价
        /// </summary>
        public virtual decimal actual_price { get; set; }
        /// <summary>
        /// 实际批发量
        /// </summary>
        public virtual decimal actual_qty { get; set; }
        /// <summary>
        /// 小计金额
        /// </summary>
        public virtual decimal sub_amt { get; set; }
        /// <summary>
        /// 原始流水号
        /// </summary>
        public virtual string old_flowId { get; set; }

        /// <summary>
        /// Holds the real date behind the string product_date property; a never-set value stays at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _product_date;

        /// <summary>
        /// 生产日期
        /// </summary
        public virtual string product_date
        {
            get
            {
                // Formats with a fixed pattern so the sentinel check below can match on the
                // leading date text.
                string val = _product_date.ToString("yyyy-MM-dd HH:mm:ss");
                // An unset date (DateTime.MinValue) is sent as an empty string instead of the
                // year-one timestamp.
                if (val.StartsWith("0001-01-01") || val.StartsWith("0001-1-01")) { return ""; }
                else { return val; }
            }
            // Convert.ToDateTime returns DateTime.MinValue for null, which the getter turns back
            // into an empty string; unparsable text throws FormatException.
            set { _product_date = string.IsNullOrEmpty(value) ? DateTime.MinValue : Convert.ToDateTime(value); }
        }

        /// <summary>
        /// 原始数据
        /// </summary
        public virtual decimal qty { get; set; }
    }
}
