/*
 * Returns the item lines of a purchase order. Unlike the lookups keyed by sheet number, GetList
 * hands the whole request object to GetPurchaseOrderInfo on the data-access object that
 * AbsPurchaseOrderDI.Create picks for req.MELROVANCustId, so every field the request carries
 * reaches the data layer. The typed model that comes back is passed through as is; on an exception
 * the fallback model is completed by ResultException and returned.
 */
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using Sys = JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetPurchaseOrderInfoCore
    {
        private static MaPrGetPurchaseOrderInfoCore instanse;
        public static MaPrGetPurchaseOrderInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetPurchaseOrderInfoCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得采购订单单商品信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPurchaseOrderInfoResp>> GetList(MaPrGetPurchaseOrderInfoReq req)
        {
            var r = new ReturnModel<List<MaPrGetPurchaseOrderInfoResp>> { Data = new List<MaPrGetPurchaseOrderInfoResp>() };

            try
            {
                return r = AbsPurchaseOrderDI.Create(req.MELROVANCustId).GetPurchaseOrderInfo(req);

            }
            catch (System.Exception ex)
            {
                // ResultException takes r by reference so it can write the error details into it;
                // the class name and "GetList" identify where the failure happened.
                Sys.DBHelper.Instance.ResultException(ref r, string.Empty, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
