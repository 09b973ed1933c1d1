/*
 * Adds results for the requests that GetFresh18PCNReqList selects. It uses the inherited GetFangAn
 * loop body and PromotionEntry's Fresh18PCN pricing entry.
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
    public class Fresh18PCNFangAnHelper : GeneralFresh18PCNBase
    {
        /// <summary>
        /// Returns a new instance; AbsFangAnHelper.Create with "Fresh18PCN" builds the same type.
        /// </summary>
        public static new Fresh18PCNFangAnHelper Create()
        {
            Fresh18PCNFangAnHelper helper = new Fresh18PCNFangAnHelper();
            return helper;
        }

        public override void GetPromotionFangAn(List<CombinationReq> req, PromotionResp singleProductPromotionFangAn)
        {
            var tempReq = CombinationReqHelper.Create().GetFresh18PCNReqList(req);

            foreach (var item in tempReq)
            {
                GetFangAn(singleProductPromotionFangAn, item); //计算促销方案
            }
        }

        /// <summary>
        /// Overrides the base hook, which returns null, so GetFangAn receives a priced response.
        /// </summary>
        public override SingleProductResp GetProductResp(CombinationReq item)
        {
            return PromotionEntry.Instance.GetSingleFresh18PCNProductResp(item);
        }
    }
}
