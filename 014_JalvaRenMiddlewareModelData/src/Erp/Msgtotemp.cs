namespace JalvaRen.Middleware.Model.Data.Erp
{
    /// <summary>
    /// 短信平台临时表
    /// </summary>
    public class Msgtotemp
    {
        /// <summary>
        /// Decimal key, so an unset record reads as 0 rather than null.
        /// </summary>
        public decimal MsgID { get; set; }
        /// <summary>
        /// 微信号
        /// </summary>
        public string OpenID { get; set; }
        /// <summary>
        /// 唯一识别号
        /// </summary>
        public string UnionID { get; set; }
        /// <summary>
        /// 微信发送内容
        /// </summary>
        public string msg_first { get; set; }
        /// <summary>
        /// 预约编号
        /// </summary>
        public string msg_keyword1 { get; set; }
        /// <summary>
        /// 人员姓名
        /// </summary>
        public string msg_keyword2 { get; set; }
        public string msg_remark { get; set; }
        /// <summary>
        /// Kept as a string, so no date format is enforced here; parsing is left to whoever reads
        /// it.
        /// </summary>
        public string msgtime { get; set; }
        /// <summary>
        /// 微信号
        /// </summary>
        public string msg_user { get; set; }
        public string memo { get; set; }
    }
}
