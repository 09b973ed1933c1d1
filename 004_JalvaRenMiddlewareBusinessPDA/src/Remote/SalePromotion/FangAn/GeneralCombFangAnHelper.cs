/*
 * Prices CombinationReq4 requests as a standalone helper, not an AbsFangAnHelper subclass.
 * GetGeneratal2ReqList selects the requests, and GetFangAn prices each through PromotionEntry's
 * general combination entry. Results are appended to the shared PromotionResp, with TotalAmt
 * summed.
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
    public class GeneralCombFangAnHelper
    {
        public static GeneralCombFangAnHelper Create()
        {
            GeneralCombFangAnHelper helper = new GeneralCombFangAnHelper();
            return helper;
        }

        /// <summary>
        /// GetAllFangAn does not include this helper, since it takes a List of CombinationReq4, so
        /// it must be invoked on its own.
        /// </summary>
        public void GetGeneralItemFangAn(List<CombinationReq4> req, PromotionResp singleProductPromotionFangAn)
        {
            var tempReq = CombinationReqHelper.Create().GetGeneratal2ReqList(req);

            foreach (var item in tempReq)
            {
                GetFangAn(singleProductPromotionFangAn, item); //计算促销方案
            }
        }

        /// <summary>
        /// A failed item is skipped and the loop goes on. A CommodityPriceException adds an
        /// ErrorItem, other exceptions are only logged, and TotalAmt changes only on success.
        /// </summary>
        public void GetFangAn(PromotionResp singleProductPromotionFangAn, CombinationReq4 item)
        {
            try
            {
                var temp = GetProductResp(item);

                singleProductPromotionFangAn.ItemList.Add(temp);
                // e.g. TotalAmt 30 plus an item total of 4.5 gives 34.5.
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

        public SingleProductResp GetProductResp(CombinationReq4 item)
        {
            return PromotionEntry.Instance.GetSingleGeneralCombProductResp(item);
        }
    }
}
