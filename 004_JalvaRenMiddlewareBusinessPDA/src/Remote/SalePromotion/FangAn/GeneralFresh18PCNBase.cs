/*
 * Shared loop body for the Fresh18PCN and General helpers. GetFangAn asks the virtual
 * GetProductResp for one request's result and merges it into the PromotionResp. Price errors
 * become ErrorItem entries in that same response.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ClassifyReqGoods;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using System;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.FangAn
{
    public class GeneralFresh18PCNBase: AbsFangAnHelper
    {

        /// <summary>
        /// A CommodityPriceException passes its ItemSubNo and Msg into ErrorItemList and is logged.
        /// Any other exception is logged only, so that request adds nothing to ItemList or
        /// TotalAmt.
        /// </summary>
        public void GetFangAn(PromotionResp singleProductPromotionFangAn, CombinationReq item )
        {
            try
            {
                var temp = GetProductResp(item);

                singleProductPromotionFangAn.ItemList.Add(temp);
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

        /// <summary>
        /// Subclasses override this to call their PromotionEntry method; the base version returns
        /// null.
        /// </summary>
        public virtual SingleProductResp GetProductResp(CombinationReq item )
        {
            return null;
        }
    }
}
