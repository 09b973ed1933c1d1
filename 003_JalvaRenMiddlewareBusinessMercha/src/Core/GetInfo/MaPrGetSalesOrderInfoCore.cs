/*
 * Fetches sales-order data by handing the whole request to GetSalesOrderInfo on the data-access
 * object that AbsSalesDI.Create picks for req.MELROVANCustId. GetList takes the first table of the
 * result, converts it through Newtonsoft.Json into a JArray of row objects, and sets it on r with
 * the message "成功", the class name, "GetList" and 0. Any exception is written into r by
 * ResultException, and r is returned in place of data.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Sys = JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetSalesOrderInfoCore : AccessTokenBaseBLL
    {
        private static MaPrGetSalesOrderInfoCore instanse;
        public static MaPrGetSalesOrderInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetSalesOrderInfoCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获取销售订单信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetSalesOrderInfoReq req)
        {
            var r = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // The whole request is forwarded, so every field it carries is available to the
                // data layer.
                var respData = AbsSalesDI.Create(req.MELROVANCustId).GetSalesOrderInfo(req);

                // With no readable first table, the exception raised here goes to the catch block
                // and no rows are returned.
                object result = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(respData.Data.Tables[0]));
                return r.SuccessResult1().SuccessResult2(result).SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);

            }
            catch (Exception ex)
            {
                Sys.DBHelper.Instance.ResultException(ref r, string.Empty, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
