/*
 * Looks up one price-adjustment document through PriceadjustmentDI using only the tenant id and
 * SheetNo, and returns the data layer's ReturnModel unchanged. Exceptions are turned into an error
 * result by DBHelper, and the class derives from no base type.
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
    /// <summary>
    /// Fetches the line details of one price-adjustment document by SheetNo for the tenant in
    /// req.MELROVANCustId.
    /// </summary>
    public class MaPrGetPriceadjustmentInfoCore
    {
        #region 单例模式
        /// <summary>
        /// Set on the first read of Instance and returned on every later read.
        /// </summary>
        private static MaPrGetPriceadjustmentInfoCore instanse;
        public static MaPrGetPriceadjustmentInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetPriceadjustmentInfoCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrGetPriceadjustmentInfoResp>> GetList(MaPrGetPriceadjustmentInfoReq req)
        {
            // A throw in Create or the query skips the assignment below, so the catch always fills
            // this empty-list model by reference.
            var ret = new ReturnModel<List<MaPrGetPriceadjustmentInfoResp>> { Data = new List<MaPrGetPriceadjustmentInfoResp>() };

            try
            {
                // SheetNo is forwarded without any check, so an empty value reaches the data layer
                // as given.
                ret = AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).GetPriceadjustmentInfo(req.SheetNo);                
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
