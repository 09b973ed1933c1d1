namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 销售单上传结果
    /// </summary>
    public class SsPrInsertPosSaleRe
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public string flow_no { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 本单积分
        /// </summary>
        public string new_jf { get; set; }
        /// <summary>
        /// 会员账户积分
        /// </summary>
        public string total_jf { get; set; }
        public string ret { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// 应获积分
        /// </summary>
        public string deservedIntegral { get; set; }
        /// <summary>
        /// 是否达到上限
        /// </summary>
        public string overIntegralLimit { get; set; }
    }
}
