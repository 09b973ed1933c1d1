/*
 * Discards a sales order. It creates an AbsSalesDI for the request's MELROVANCustId and returns
 * the result of DiscardSalesOrder with OperId and SheetNo. If that call throws, ResultException
 * fills a response that starts with empty Data, and that response is returned. Callers use one
 * instance that is created lazily through Instance.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    /// <summary>
    /// 放弃销售单业务类
    /// </summary>
    public class MaPrDiscardSalesOrderCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Backing field for Instance, set on the first read.
        /// </summary>
        private static MaPrDiscardSalesOrderCore instanse;

        public static MaPrDiscardSalesOrderCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrDiscardSalesOrderCore();
                }
                return instanse;
            }

        }
        /// <summary>
        /// 放弃销售单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Upload(MaPrDiscardSalesOrderReq req)
        {
            // Starts with empty Data and is overwritten by the DI response when the call succeeds.
            var resp = new ReturnModel<string> {Data=""};
            try
            {
                // The result is assigned to resp and returned after the try block. Unlike the
                // sibling Upload methods it is not returned inline, but the outcome is the same.
                resp = AbsSalesDI.Create(req.MELROVANCustId).DiscardSalesOrder(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                this.ResultException(ref resp, ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;
            }
            return resp;

        }
    }
}
