/*
 * Approves an inbound transfer sheet. It creates an AbsTransferDI for the request's MELROVANCustId
 * and returns the ReturnModel<string> from its ApproveTransferin call with OperId and SheetNo. If
 * that call throws, ResultException fills a response that starts with empty Data, and that
 * response is returned; this class writes no log entry itself. Callers use a single instance held
 * in a lazily set static field.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.MerchantAssistant.TransferDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    /// <summary>
    /// 批核入库（轻）业务类
    /// </summary>
    public class MaPrApproveTransferinCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Null until Instance is first read; that read creates the shared object.
        /// </summary>
        private static MaPrApproveTransferinCore instanse;

        public static MaPrApproveTransferinCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrApproveTransferinCore();
                }
                return instanse;
            }

        }
        /// <summary>
        /// 批核入库（轻）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Upload(MaPrApproveTransferinReq req)
        {
            // Used only on the failure path; on success the DI response is returned directly.
            var resp = new ReturnModel<string> { Data = "" };
            try
            {
                // A new AbsTransferDI is created for each call, keyed by the customer id.
                return AbsTransferDI.Create(req.MELROVANCustId).ApproveTransferin(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                this.ResultException(ref resp, ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;

            }

        }
    }
}
