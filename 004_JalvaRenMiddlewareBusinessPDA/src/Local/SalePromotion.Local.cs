/*
 * Checks the access token before the stream-returning promotion lookup. The newer lookup has no
 * check and returns a typed ReturnModel instead of a stream.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.Data.Promotion;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SalePromotionLocal : Remote.SalePromotionRemote
    {
        public new Stream GetPromotion(ItemPriceReq req)
        {
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }

            return base.GetPromotion(req);
        }

        /// <summary>
        /// Skips the token check and Result serialization: the base
        /// ReturnModel&lt;PromotionModel&gt; reaches the caller as an object.
        /// </summary>
        public new ReturnModel<PromotionModel> GetNewPromotion(ItemPriceReq2 req)
        {
            return base.GetNewPromotion(req);
        }
    }
}
