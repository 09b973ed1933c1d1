/*
 * Passes a delivery receiving query for one tenant straight to the DeliveryDI data layer and
 * returns its ReturnModel as is. The only logic added here is the singleton access and turning any
 * exception into an error result through DBHelper.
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
    /// Looks up delivery receiving documents for one tenant over a date range and operator. The
    /// tenant is chosen by req.MELROVANCustId.
    /// </summary>
    public class MaPrGetDeliveryReceivingOrilistCore : AccessTokenBaseBLL
    {
        #region 单例模式
        /// <summary>
        /// Lazily created on the first read of Instance; every later read returns the same object.
        /// </summary>
        private static MaPrGetDeliveryReceivingOrilistCore instanse;
        public static MaPrGetDeliveryReceivingOrilistCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryReceivingOrilistCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrGetDeliveryReceivingOrilistResp>> GetList(MaPrGetDeliveryReceivingOrilistReq req)
        {
            // If Create or the query throws, the assignment below never happens, so the catch
            // always works on this empty-list model rather than on a partial result.
            var ret = new ReturnModel<List<MaPrGetDeliveryReceivingOrilistResp>> { Data = new List<MaPrGetDeliveryReceivingOrilistResp>() };

            try
            {
                // The date range and operator are forwarded unchecked, so empty or reversed dates
                // reach the data layer as given.
                ret = AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReceivingOrilist(req.BeginDate, req.EndDate, req.OperId);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
