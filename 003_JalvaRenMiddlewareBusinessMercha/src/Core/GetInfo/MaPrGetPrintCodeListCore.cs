/*
 * Lists print-barcode sheets for a date range and an operator. GetList gets a data-access object
 * from AbsPrintDI.Create using req.MELROVANCustId and returns whatever GetPrintCodeList yields for
 * req.BeginDate, req.EndDate and req.OperId. Errors are not rethrown: they are recorded into a
 * pre-built model that starts with an empty list, and that model goes back to the caller.
 */
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.PrintDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Sys = JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetPrintCodeListCore
    {
        private static MaPrGetPrintCodeListCore instanse;
        public static MaPrGetPrintCodeListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetPrintCodeListCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得打印条码单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPrintCodeListResp>> GetList(MaPrGetPrintCodeListReq req)
        {
            // Returned only on failure, carrying an empty list unless ResultException replaces it.
            var r = new ReturnModel<List<MaPrGetPrintCodeListResp>> { Data = new List<MaPrGetPrintCodeListResp>() };

            try
            {
                return r = AbsPrintDI.Create(req.MELROVANCustId).GetPrintCodeList(req.BeginDate, req.EndDate, req.OperId);

            }
            catch (System.Exception ex)
            {
                // The ref parameter lets ResultException fill in or replace r;
                // GetCurrentMethod().Name yields "GetList" here, next to the class name from
                // GetType().
                Sys.DBHelper.Instance.ResultException(ref r, string.Empty, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
