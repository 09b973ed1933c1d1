namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取会员支付明细
    /// XML00010
    /// </summary>
    public class MaPrGetVipPayDetailReq : BaseReq
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 卡类型
        /// 1-会员卡
        /// 2-二维码
        /// </summary>
        public string CardType { get; set; }
        /// <summary>
        /// 支付方式编码
        /// 卡类型为1不能传此参数
        /// </summary>
        public string PayType { get; set; }
        /// <summary>
        /// 微信Openid(1.3改为动态码)
        /// 卡类型为1不能传此参数
        /// </summary>
        public string OpenId { get; set; }
        /// <summary>
        /// 卡类型为1不能传此参数
        /// </summary>
        public string BranchNo { get; set; }
    }

    /// <summary>
    /// 卡类型枚举
    /// </summary>
    public class CardTypeEnum
    {
        /// <summary>
        /// 会员卡
        /// </summary>
        public const string Magcard = "1";
        /// <summary>
        /// 二维码
        /// </summary>
        public const string Other = "2";
    }
}
