/*
 * Base and dispatcher for building one PromotionResp from combination requests. GetAllFangAn
 * creates the Fresh18PCN, ComFresh and General helpers in that order, and each adds its results to
 * the same response object. Each subclass overrides GetPromotionFangAn; the base version does
 * nothing.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ClassifyReqGoods;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.FangAn
{
    public class AbsFangAnHelper
    {
        public static AbsFangAnHelper CreateFangAn()
        {
            AbsFangAnHelper helper = new AbsFangAnHelper();
            return helper;
        }

        /// <summary>
        /// Maps the three type strings to their helper subclasses; any other string returns null.
        /// </summary>
        public static AbsFangAnHelper Create(string type)
        {
            AbsFangAnHelper helper = null;

            switch (type)
            {
                case "Fresh18PCN": helper = new Fresh18PCNFangAnHelper(); break;
                case "ComFresh": helper = new FreshFangAnHelper(); break;
                case "General": helper = new GeneralFangAnHelper(); break;
                default:
                    break;
            }

            return helper;
        }

        public void GetAllFangAn(List<CombinationReq> req,PromotionResp singleProductPromotionFangAn)
        {
            List<string> tempReqType = new List<string>();
            tempReqType.Add("Fresh18PCN");
            tempReqType.Add("ComFresh");
            tempReqType.Add("General");

            // This order fixes the order of entries in ItemList. Every helper receives the whole
            // req list and filters it through its own CombinationReqHelper call.
            foreach (var item in tempReqType)
            {
                AbsFangAnHelper FangAnHelper= Create(item);

                FangAnHelper.GetPromotionFangAn(req, singleProductPromotionFangAn);
            }
        }
        
        public virtual void GetPromotionFangAn(List<CombinationReq> req,PromotionResp singleProductPromotionFangAn)
        {

        }
    }
}
