/*
 * Approves a fast stocktaking sheet by calling ApproveFastStocktaking on the stock data-access
 * object created for the request's customer id. It returns that call's ReturnModel, or on an
 * exception a local model completed by ResultException.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using System;


namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    ///<summary>
    ///快速盘点单审核
    ///</summary>
    public class MaPrApproveFastStocktakingCore:AccessTokenBaseBLL
    {

        private static MaPrApproveFastStocktakingCore instanse;

        /// <summary>
        /// The first access creates the shared instance, and all later accesses reuse it.
        /// </summary>
        public static MaPrApproveFastStocktakingCore Instance
        {
            get { if (instanse == null) instanse = new MaPrApproveFastStocktakingCore(); return instanse; }
        }

        ///<summary>
        ///快速盘点单审核
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<string> Upload(MaPrApproveFastStocktakingReq req)
        {
            // The empty-string Data is only seen by callers when the stock call throws.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {
                return AbsStockDI.Create(req.MELROVANCustId).ApproveFastStocktaking(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                // ResultException takes the model by ref and records the class and method names
                // with the exception.
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
