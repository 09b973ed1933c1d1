/*
 * Lists delivery returns for one tenant by date range, operator and branch, handing the whole
 * query to DeliveryDI and returning its ReturnModel directly. Failures become an error result
 * through DBHelper instead of propagating to the caller.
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
    public class MaPrGetDeliveryReturnListCore : AccessTokenBaseBLL
    {
        #region 单例模式
        /// <summary>
        /// Set on the first read of Instance and reused afterwards.
        /// </summary>
        private static MaPrGetDeliveryReturnListCore instanse;
        public static MaPrGetDeliveryReturnListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryReturnListCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrGetDeliveryReturnListResp>> GetList(MaPrGetDeliveryReturnListReq req)
        {
            // A throw in Create or the query skips the assignment below, so the catch always fills
            // this empty-list model.
            var ret = new ReturnModel<List<MaPrGetDeliveryReturnListResp>> { Data = new List<MaPrGetDeliveryReturnListResp>() };

            try
            {
                // BeginDate, EndDate, OperId and BranchNo are handed over without any check here,
                // so empty or reversed dates reach the data layer as they are.
                ret = AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReturnList(req.BeginDate, req.EndDate, req.OperId, req.BranchNo);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
