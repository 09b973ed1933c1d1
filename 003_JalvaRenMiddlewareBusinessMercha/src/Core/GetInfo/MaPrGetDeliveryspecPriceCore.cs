/*
 * Holds only a lazily created shared instance for order-sheet special prices (订货单特价). It declares
 * no query methods of its own, so callers get only what AccessTokenBaseBLL provides.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取订货单特价
    /// </summary>
    public class MaPrGetDeliveryspecPriceCore:AccessTokenBaseBLL
    {
        /// <summary>
        /// Null until Instance is first read, then reused.
        /// </summary>
        private static MaPrGetDeliveryspecPriceCore instanse = null;
        /// <summary>
        /// 获取MaPrGetDeliveryspecPriceCore实例
        /// </summary>
        public static MaPrGetDeliveryspecPriceCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryspecPriceCore();
                }
                return instanse;
            }
        }


    }
}
