/*
 * Fetches the item lines of one print-barcode sheet, looked up by the sheet number in the request.
 * GetList asks AbsPrintDI.Create for a data-access object chosen by req.MELROVANCustId, calls
 * GetPrintCodeInfo with req.SheetNo and hands that typed model straight back without reshaping it.
 * If anything in that chain throws, including a null req, Sys.DBHelper.Instance.ResultException
 * writes the exception into a fallback model and that model is returned instead.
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
    public class MaPrGetPrintCodeInfoCore
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of the property, which
        /// creates the object that later reads return.
        /// </summary>
        private static MaPrGetPrintCodeInfoCore instanse;
        public static MaPrGetPrintCodeInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetPrintCodeInfoCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得打印条码单商品信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPrintCodeInfoResp>> GetList(MaPrGetPrintCodeInfoReq req)
        {
            // Fallback result holding an empty list; it reaches the caller only when the lookup
            // throws.
            var r = new ReturnModel<List<MaPrGetPrintCodeInfoResp>> { Data = new List<MaPrGetPrintCodeInfoResp>() };

            try
            {
                return r = AbsPrintDI.Create(req.MELROVANCustId).GetPrintCodeInfo(req.SheetNo);

            }
            catch (System.Exception ex)
            {
                Sys.DBHelper.Instance.ResultException(ref r, string.Empty, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
