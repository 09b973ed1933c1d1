/*
 * Deletes a sheet. It creates an AbsSheetDI for the request's MELROVANCustId and returns the
 * ReturnModel<MaPrSheetDeleteResp> from SheetDelete with SheetType, SheetNo and OrperId. If that
 * call throws, ResultException fills a response whose Data is a new MaPrSheetDeleteResp, and that
 * response is returned. Callers use one lazily created Instance.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.MerchantAssistant.SheetDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    /// <summary>
    /// 删除单据（轻）业务类
    /// </summary>
    public class MaPrSheetDeleteCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Null until Instance is first read.
        /// </summary>
        private static MaPrSheetDeleteCore instanse;

        public static MaPrSheetDeleteCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrSheetDeleteCore();
                }
                return instanse;
            }

        }
        /// <summary>
        /// 删除单据（轻）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrSheetDeleteResp> Process(MaPrSheetDeleteReq req)
        {
            // On the failure path Data is an empty MaPrSheetDeleteResp rather than null.
            var resp = new ReturnModel<MaPrSheetDeleteResp> { Data = new MaPrSheetDeleteResp() };
            try
            {
                // The arguments are passed in the order SheetType, SheetNo, then the operator id;
                // the method itself checks none of them.
                return AbsSheetDI.Create(req.MELROVANCustId).SheetDelete(req.SheetType, req.SheetNo,req.OrperId);
              
            }
            catch (Exception ex)
            {
                this.ResultException(ref resp, ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;

            }

        }
    }
}
