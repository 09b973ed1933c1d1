namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Extends MaPrGetVipPayDetailResp with CardTypeName, a discount, a password indicator and a
    /// points source. The base already has VipCardTypeName and CardType, so there are two card type
    /// name fields to keep apart.
    /// </summary>
    public class MaPrGetVipPayDetailRespZT : MaPrGetVipPayDetailResp
    {
        /// <summary>
        /// CardTypeName
        /// </summary>
        public string CardTypeName { get; set; }
        /// <summary>
        /// 优惠类型 10 1折 3 8折
        /// </summary>

        public string PreferentialType { get; set; }
        /// <summary>
        /// This property has no doc comment, and its lowercase name is kept as it stands.
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>

        public string Discount { get; set; }
        /// <summary>
        /// 是否有密码
        /// </summary>

        public string IsPwd { get; set; }
        /// <summary>
        /// 会员积分来源 0:POS会员；1:BOSS微信会员；2:FR会员
        /// </summary>

        public string CardSource { get; set; }
    }
}
