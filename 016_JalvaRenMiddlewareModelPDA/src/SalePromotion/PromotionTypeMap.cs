namespace JalvaRen.Middleware.Model.PDA.SalePromotion
{
    /// <summary>
    /// 促销类 + 最大限购量  键值对对象
    /// </summary>
    public class PromotionTypeMap
    {
        /// <summary>
        /// 促销类型
        /// </summary>
        public string PromotionType { get; set; }

        /// <summary>
        /// 促销价
        /// </summary>
        public decimal SalePrice { get; set; }

        /// <summary>
        /// 最大限购数量
        /// </summary>
        public decimal MaxBuyCount { get; set; }

        /// <summary>
        /// 金额(折扣价 = 金额 * ____13AItemPrice )
        /// </summary>
        public decimal ____13AAmt { get; set; }

        /// <summary>
        /// 折扣价 = ____13AAmt * ____13AItemPrice
        /// </summary>
        public decimal ____13AItemPrice { get; set; }
    }
}
