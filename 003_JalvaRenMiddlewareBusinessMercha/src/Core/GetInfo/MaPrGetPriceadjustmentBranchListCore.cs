/*
 * Forwards the tenant id and SheetNo to the PriceadjustmentDI data layer and returns its
 * ReturnModel as is, turning any exception into an error result through DBHelper. The class
 * derives from no base type.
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
    /// Lists the branches covered by one price-adjustment document, keyed by SheetNo, for the
    /// tenant in req.MELROVANCustId.
    /// </summary>
    public class MaPrGetPriceadjustmentBranchListCore
    {
        #region 单例模式
        /// <summary>
        /// Created on the first read of Instance and reused for all later calls.
        /// </summary>
        private static MaPrGetPriceadjustmentBranchListCore instanse;
        public static MaPrGetPriceadjustmentBranchListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetPriceadjustmentBranchListCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrGetPriceadjustmentBranchListResp>> GetList(MaPrGetPriceadjustmentBranchListReq req)
        {
            // Kept for the failure path: if the call throws, ret is never reassigned, so
            // ResultException fills this empty-list model by reference.
            var ret = new ReturnModel<List<MaPrGetPriceadjustmentBranchListResp>> { Data = new List<MaPrGetPriceadjustmentBranchListResp>() };

            try
            {
                // Only SheetNo is passed on; no other request field besides the tenant id is read.
                ret = AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).GetPriceadjustmentBranchList(req.SheetNo);                
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
