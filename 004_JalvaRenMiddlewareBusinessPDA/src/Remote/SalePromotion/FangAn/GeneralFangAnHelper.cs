/*
 * Adds results for the requests that GetGeneratalReqList selects, pricing each through
 * PromotionEntry's general single-product entry via the inherited GetFangAn.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ClassifyReqGoods;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.FangAn
{
    public class GeneralFangAnHelper: GeneralFresh18PCNBase
    {
        public static new GeneralFangAnHelper Create()
        {
            GeneralFangAnHelper helper = new GeneralFangAnHelper();
            return helper;
        }

        /// <summary>
        /// Each selected request is handled separately, so one failing item records an error or a
        /// log entry while the rest still price.
        /// </summary>
        public override void GetPromotionFangAn(List<CombinationReq> req, PromotionResp singleProductPromotionFangAn)
        {
            var tempReq = CombinationReqHelper.Create().GetGeneratalReqList(req);

            foreach (var item in tempReq)
            {
                GetFangAn(singleProductPromotionFangAn, item); //计算促销方案
            }
        }

        /// <summary>
        /// Supplies the hook that the inherited GetFangAn calls for each request.
        /// </summary>
        public override SingleProductResp GetProductResp(CombinationReq item)
        {
            return PromotionEntry.Instance.GetSingleGeneralProductResp(item);
        }
    }
}
