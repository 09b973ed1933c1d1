/*
 * Lists purchase orders for one tenant by forwarding six request filters to PurchaseOrderDI and
 * returning its ReturnModel as is. Exceptions become an error result through
 * DBHelper.ResultException.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetPurchaseOrderListCore
    {
        #region 单例模式
        /// <summary>
        /// Created on the first read of Instance and reused on every later read.
        /// </summary>
        private static MaPrGetPurchaseOrderListCore instanse;
        public static MaPrGetPurchaseOrderListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetPurchaseOrderListCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrGetPurchaseOrderListResp>> GetList(MaPrGetPurchaseOrderListReq req)
        {
            // A throw in Create or the query skips the assignment below, so the catch always fills
            // this empty-list model.
            var ret = new ReturnModel<List<MaPrGetPurchaseOrderListResp>> { Data = new List<MaPrGetPurchaseOrderListResp>() };

            try
            {
                // BeginDate, EndDate, OperId, SupNo, SheetNo and BranchNo are passed in this order
                // without checks here.
                ret = AbsPurchaseOrderDI.Create(req.MELROVANCustId).GetPurchaseOrderList(req.BeginDate, req.EndDate, req.OperId, req.SupNo, req.SheetNo, req.BranchNo);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
