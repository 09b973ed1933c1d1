/*
 * Forwards the tenant id and SheetNo to DeliveryDI and returns the data layer's ReturnModel
 * untouched. No other request field is read, and exceptions are converted into an error result by
 * DBHelper.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using JalvaRen.Middleware.Common.WebApi;
using JalvaRen.Middleware.Data.MsSql;


namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// Fetches the return details of a single delivery document by SheetNo for the tenant named in
    /// req.MELROVANCustId.
    /// </summary>
    public class MaPrGetDeliveryReturnInfoCore : AccessTokenBaseBLL
    {
        #region 单例模式
        /// <summary>
        /// Filled on the first read of Instance and returned unchanged on every read after that.
        /// </summary>
        private static MaPrGetDeliveryReturnInfoCore instanse;
        public static MaPrGetDeliveryReturnInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryReturnInfoCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrGetDeliveryReturnInfoResp>> GetList(MaPrGetDeliveryReturnInfoReq req)
        {
            // Starting value kept for the failure path: a throw inside the try leaves ret as this
            // empty-list model, which ResultException then fills by reference.
            var ret = new ReturnModel<List<MaPrGetDeliveryReturnInfoResp>> { Data = new List<MaPrGetDeliveryReturnInfoResp>() };

            try
            {
                ret = AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReturnInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
