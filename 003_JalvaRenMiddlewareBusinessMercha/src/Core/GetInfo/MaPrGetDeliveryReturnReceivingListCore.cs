/*
 * Lists delivery-return receiving documents for one tenant, filtered by date range, operator and
 * branch, by forwarding the request fields to DeliveryDI. The data layer's ReturnModel is returned
 * directly, while exceptions become an error result through DBHelper.ResultException.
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
    public class MaPrGetDeliveryReturnReceivingListCore : AccessTokenBaseBLL
    {
        #region 单例模式
        /// <summary>
        /// Assigned on the first read of Instance and returned on every later read.
        /// </summary>
        private static MaPrGetDeliveryReturnReceivingListCore instanse;
        public static MaPrGetDeliveryReturnReceivingListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryReturnReceivingListCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrGetDeliveryReturnReceivingListResp>> GetList(MaPrGetDeliveryReturnReceivingListReq req)
        {
            // A throw in Create or in the query skips the assignment below, so the catch always
            // fills this empty-list model.
            var ret = new ReturnModel<List<MaPrGetDeliveryReturnReceivingListResp>> { Data = new List<MaPrGetDeliveryReturnReceivingListResp>() };

            try
            {
                // Filters are forwarded without checks, so empty values and reversed dates reach
                // the data layer unchanged.
                ret = AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReturnReceivingList(req.BeginDate, req.EndDate, req.OperId, req.BranchNo);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
