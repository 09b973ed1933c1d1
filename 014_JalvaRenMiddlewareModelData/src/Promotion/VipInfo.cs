using System;

namespace JalvaRen.Middleware.Model.Data.Promotion
{
    /// <summary>
    /// vip_discount carries a different meaning depending on the card kind, as its own comment
    /// states, so callers must check the type before applying it.
    /// </summary>
    public class VipInfo
    {
        /// <summary>
        /// ID编号
        /// </summary>
        public int card_id { get; set; }


        /// <summary>
        /// 卡号
        /// </summary>
        public string card_no { get; set; }


        /// <summary>
        /// 是否优惠过  0,未优惠;1,优惠
        /// </summary>
        public string yh_flag { get; set; }


        /// <summary>
        /// This is a plain string. No set of allowed values is enforced here.
        /// </summary>
        public string sale_way { get; set; }


        /// <summary>
        /// key: PII中叫做pii_99_99  ;其他类型中叫做 coin_rate 折扣优惠券折扣率
        /// </summary>
        public decimal vip_discount { get; set; }

        /// <summary>
        /// 卡类型
        /// </summary>
        public int card_type { get; set; }

        
        /// <summary>
        /// 积分
        /// </summary>
        public decimal vip_integral { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string card_id_ZT { get; set; }
        /// <summary>
        /// 内码?
        /// </summary>
        public string card_type_no_ZT { get; set; }
    }

    /// <summary>
    /// flow_no is a long. oper_date defaults to DateTime.MinValue when unset.
    /// </summary>
    public class VipFlow
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public long flow_no { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date { get; set; }
    }

    /// <summary>
    /// Model _viptype。
    /// </summary>
    public class VipTypeZT
    {
        #region Model
        /// <summary>
        /// type_id is numeric, while type_no and type_name are text. No uniqueness is enforced
        /// here.
        /// </summary>
        public int type_id { get; set; }
        public string type_no { get; set; }
        public string type_name { get; set; }
        #endregion Model

    }
}
