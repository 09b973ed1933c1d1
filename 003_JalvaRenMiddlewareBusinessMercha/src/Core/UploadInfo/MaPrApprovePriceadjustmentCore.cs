/*
 * Approves a price and margin adjustment sheet through the object that
 * AbsGetPriceadjustmentDI.Create returns for the request's customer id. Upload returns the data
 * layer's ReturnModel directly, or a pre-built model passed through ResultException when the call
 * fails.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.PriceadjustmentDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    ///<summary>
    ///调价调毛利单审核
    ///</summary>
    public class MaPrApprovePriceadjustmentCore:AccessTokenBaseBLL
    {

        private static MaPrApprovePriceadjustmentCore instanse;
        /// <summary>
        /// The instance is created on first access and shared afterward.
        /// </summary>
        public static MaPrApprovePriceadjustmentCore Instance
        {
            get { if (instanse == null) instanse = new MaPrApprovePriceadjustmentCore(); return instanse; }
        }
        ///<summary>
        ///调价调毛利单审核
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<string> Upload(MaPrApprovePriceadjustmentReq req)
        {
            // This model is returned only on the exception path.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {
                return AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).ApprovePriceadjustment(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                // The failure details are written into result in place, because the model is
                // passed by ref.
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
