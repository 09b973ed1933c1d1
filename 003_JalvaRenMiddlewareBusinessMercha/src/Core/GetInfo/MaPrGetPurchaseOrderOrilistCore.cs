/*
 * Lists original purchase-order sheets filtered by date range, operator and supplier number.
 * GetList takes the first table of the data layer's result and turns it into loosely typed JSON
 * objects, so the response carries plain rows instead of a table. The success path fills r through
 * the chained SuccessResult calls, with the converted rows, the message "成功", the class and method
 * names and 0; failures are recorded by ResultException.
 */
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Sys = JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetPurchaseOrderOrilistCore
    {
        private static MaPrGetPurchaseOrderOrilistCore instanse;
        public static MaPrGetPurchaseOrderOrilistCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetPurchaseOrderOrilistCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得采购订单原始单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetPurchaseOrderOrilistReq req)
        {
            var r = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                var resultData = AbsPurchaseOrderDI.Create(req.MELROVANCustId).GetPurchaseOrderOriList(req.BeginDate, req.EndDate, req.OperId, req.SupNo);
                // Round trip through Newtonsoft.Json: a table serialises as an array of row
                // objects keyed by column name, and untyped deserialising turns that into a
                // JArray, so a table with two rows and columns A and B becomes a two-element
                // JArray of JObjects with keys A and B.
                object result = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(resultData.Data.Tables[0]));
                return r.SuccessResult1().SuccessResult2(result).SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);

            }
            catch (System.Exception ex)
            {
                Sys.DBHelper.Instance.ResultException(ref r, string.Empty, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
