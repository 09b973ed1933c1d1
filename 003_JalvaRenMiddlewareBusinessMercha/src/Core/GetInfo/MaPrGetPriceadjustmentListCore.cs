/*
 * Lists price-adjustment documents for one tenant by forwarding the date range and operator to
 * PriceadjustmentDI and returning its ReturnModel directly. Exceptions become an error result
 * through DBHelper.ResultException.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.PriceadjustmentDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetPriceadjustmentListCore
    {
        #region 单例模式
        /// <summary>
        /// Created lazily on the first read of Instance and shared afterwards.
        /// </summary>
        private static MaPrGetPriceadjustmentListCore instanse;
        public static MaPrGetPriceadjustmentListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetPriceadjustmentListCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrGetPriceadjustmentListResp>> GetList(MaPrGetPriceadjustmentListReq req)
        {
            // If the call below throws, ret keeps this empty-list model, which the catch fills by
            // reference.
            var ret = new ReturnModel<List<MaPrGetPriceadjustmentListResp>> { Data = new List<MaPrGetPriceadjustmentListResp>() };

            try
            {
                // Dates and operator go through unchecked, so empty or reversed dates reach the
                // data layer unchanged.
                ret = AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).GetPriceadjustmentList(req.BeginDate, req.EndDate, req.OperId);                
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
