namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO
{
    /// <summary>
    /// 特殊的计算结果。  特殊在 会员是否可以打折。
    /// </summary>
    public class PosTVipInfoResp
    {
        /// <summary>
        /// 特殊的计算结果
        /// </summary>
        public string yh_flag { get; set; }

        /// <summary>
        /// SaleWay is a string passed through without interpretation here.
        /// </summary>
        public string SaleWay { get; set; }

        /// <summary>
        /// 会员折扣率
        /// </summary>
        public decimal vip_discount { get; set; }

        /// <summary>
        /// 卡性质
        /// </summary>
        public string card_type { get; set; }
    }
}
