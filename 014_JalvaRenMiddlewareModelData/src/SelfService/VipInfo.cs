namespace JalvaRen.Middleware.Model.Data.SelfService
{
    /// <summary>
    /// 自助收银会员信息（会员注册、会员详情存储过程的结果行）
    /// </summary>
    public class VipInfo
    {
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
}
