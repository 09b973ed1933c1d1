/*
 * Returns delivery-return source documents for one tenant by handing the request's dates and
 * operator to DeliveryDI. The data layer's ReturnModel is returned as is; on an exception the
 * preset empty-list model is filled by DBHelper.ResultException and returned instead.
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
    /// Lists the source documents for delivery returns over a date range and operator for the
    /// tenant in req.MELROVANCustId.
    /// </summary>
    public class MaPrGetDeliveryReturnOrilistCore : AccessTokenBaseBLL
    {
        #region 单例模式
        /// <summary>
        /// Built on the first read of Instance; all later reads share it.
        /// </summary>
        private static MaPrGetDeliveryReturnOrilistCore instanse;
        public static MaPrGetDeliveryReturnOrilistCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryReturnOrilistCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrGetDeliveryReturnOrilistResp>> GetList(MaPrGetDeliveryReturnOrilistReq req)
        {
            var ret = new ReturnModel<List<MaPrGetDeliveryReturnOrilistResp>> { Data = new List<MaPrGetDeliveryReturnOrilistResp>() };

            try
            {
                // Request values go through unchecked, so empty or reversed dates reach the data
                // layer as given; a throw skips this assignment and leaves ret as the preset
                // model.
                ret = AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReturnOriList(req.BeginDate, req.EndDate, req.OperId);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
