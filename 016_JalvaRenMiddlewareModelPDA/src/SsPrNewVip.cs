namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 新会员注册结果（存储过程的输出参数）
    /// </summary>
    public class SsPrNewVip
    {
        public string ls_exei { get; set; }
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
        /// 积分
        /// </summary>
        public decimal card_jf { get; set; }
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public string type_no { get; set; }
        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string type_nam { get; set; }
    }
}
