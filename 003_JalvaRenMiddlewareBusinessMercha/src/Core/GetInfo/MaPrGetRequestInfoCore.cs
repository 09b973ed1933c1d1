/*
 * Returns summed item figures for a request sheet. GetRequestItemSum takes a request type from the
 * MerchantAssistant2 namespace, passes it whole to the data layer's GetRequestItemSum on the
 * object from AbsRequestDI.Create, and converts the first table of the result with Newtonsoft.Json
 * into untyped rows. The rows are set on r through the chained SuccessResult calls; if anything
 * throws, ResultException records it, and the reflected method name is "GetRequestItemSum", not
 * "GetList".
 */
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.RequestDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Sys = JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetRequestInfoCore
    {
        private static MaPrGetRequestInfoCore instanse;
        public static MaPrGetRequestInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetRequestInfoCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 商品汇总信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetRequestItemSum(GetRequestItemSumReq req)
        {
            var r = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // The method name matches the data-layer call, so the data layer works out the
                // sums.
                var resultData = AbsRequestDI.Create(req.MELROVANCustId).GetRequestItemSum(req);
                // The JSON round trip yields a JArray of row objects keyed by column name.
                object result = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(resultData.Data.Tables[0]));

                return r.SuccessResult1().SuccessResult2(result).SuccessResult3("成功").SuccessResult4(string.Empty, string.Empty).SuccessResult5(0);
            }
            catch (System.Exception ex)
            {
                Sys.DBHelper.Instance.ResultException(ref r, string.Empty, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
