/*
 * Fetches the item lines of one sales receipt by req.SheetNo. The class derives from
 * AccessTokenBaseBLL, and GetList returns the typed model from GetSalesDetail, called on the
 * data-access object that AbsSalesDI.Create selects for req.MELROVANCustId. When the call throws,
 * ResultException records the error into a fallback model that started with an empty list, and
 * that model is returned.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using Sys = JalvaRen.Middleware.Common.Imp.Sys;


namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetSalesDetailCore : AccessTokenBaseBLL
    {
        private static MaPrGetSalesDetailCore instanse;
        public static MaPrGetSalesDetailCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetSalesDetailCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获取销售小票商品信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesDetailResp>> GetList(MaPrGetSalesDetailReq req)
        {
            // Returned only if the data-layer call throws.
            var r = new ReturnModel<List<MaPrGetSalesDetailResp>> { Data = new List<MaPrGetSalesDetailResp>() };

            try
            {

                return r = AbsSalesDI.Create(req.MELROVANCustId).GetSalesDetail(req.SheetNo);
            }
            catch (Exception ex)
            {
                // r is passed by reference so ResultException can write the error into the model
                // that is returned.
                Sys.DBHelper.Instance.ResultException(ref r, string.Empty, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
