/*
 * Abstract base that pairs a promotion type string, which subclasses may override, with the
 * merchandise it applies to.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion
{
    /// <summary>
    /// 促销抽象类
    /// </summary>
    public abstract class AbsPromotion
    {
        public virtual string PromotionType { get; set; }

        public AbsMerchandise Merchandise { get; set; }
    }
}
