namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 会员详情（ss_pr_get_vip_detail 的结果）
    /// </summary>
    public class SsPrGetVipDetail
    {
        public string ret { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_no { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string card_name { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public string type_no { get; set; }
        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string type_name { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal card_jf { get; set; }
        /// <summary>
        /// 储值余额
        /// </summary>
        public decimal card_amt { get; set; }
    }

    /// <summary>
    /// 中台会员详情；ret 为 "1" 表示查到
    /// </summary>
    public class SsPrGetVipDetailZT : SsPrGetVipDetail
    {
        /// <summary>
        /// 优惠类型
        /// </summary>
        public string preferentialType { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal discount { get; set; }
    }
}
