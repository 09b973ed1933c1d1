/*
 * Adds promotion results for fresh requests. GetFreshReqList groups them into keyed lists of
 * CombinationFreshReq, and PromotionEntry prices each group. Each result is appended to the shared
 * response, with its TotalAmt summed. It derives straight from AbsFangAnHelper and keeps its own
 * GetFangAn for the grouped shape.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ClassifyReqGoods;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.FangAn
{
    public class FreshFangAnHelper : AbsFangAnHelper
    {
        public static FreshFangAnHelper Create()
        {
            FreshFangAnHelper helper = new FreshFangAnHelper();
            return helper;
        }

        public override void GetPromotionFangAn(List<CombinationReq> req, PromotionResp singleProductPromotionFangAn)
        {
            var tempReq = CombinationReqHelper.Create().GetFreshReqList(req);

            foreach (var item in tempReq)
            {
                GetFangAn(singleProductPromotionFangAn, item); //计算促销方案
            }
        }

        /// <summary>
        /// A failing group does not stop the loop. A CommodityPriceException becomes a logged
        /// ErrorItem carrying the code and message. Any other exception is only logged, so that
        /// group leaves no entry in the response.
        /// </summary>
        public void GetFangAn(PromotionResp singleProductPromotionFangAn, KeyValuePair<string, List<CombinationFreshReq>> item)
        {
            try
            {
                var temp = PromotionEntry.Instance.GetSingleFreshProductResp(item);

                singleProductPromotionFangAn.ItemList.Add(temp);
                // TotalAmt grows only after the item is added; e.g. 0 plus group totals 12.5 and 7
                // gives 19.5.
                singleProductPromotionFangAn.TotalAmt = singleProductPromotionFangAn.TotalAmt + temp.TotalAmt;
            }
            catch (CommodityPriceException ex)
            {
                ErrorItem tempErrorItem = new ErrorItem();

                tempErrorItem.ItemSubNo = ex.ItemSubNo;
                tempErrorItem.Msg = ex.Msg;

                singleProductPromotionFangAn.ErrorItemList.Add(tempErrorItem);

                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SalepromotionMain GetSingleFreshProductResp:", "GetSingleFreshProductResp,  result:" + ex.Message);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SalepromotionMain GetSingleFreshProductResp:", "GetSingleFreshProductResp,  result:" + ex.Message);
            }
        }
    }
}
