/*
 * Fetches the header data of one sales receipt by req.SheetNo and returns it as generic JSON rows.
 * GetList calls GetSalesInfo on the object from AbsSalesDI.Create, reads the first table of the
 * result, and converts it with Newtonsoft.Json before packing it into r through the chained
 * SuccessResult calls. SuccessResult4 receives the class name and "GetList". Any exception, such
 * as a null req or a result without a readable first table, is recorded by ResultException.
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
    public class MaPrGetSalesInfoCore : AccessTokenBaseBLL
    {
        private static MaPrGetSalesInfoCore instanse;
        public static MaPrGetSalesInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetSalesInfoCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获取销售小票信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetSalesInfoReq req)
        {
            var r = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // The lookup is keyed only by sheet number; req.MELROVANCustId chooses the
                // data-access object.
                var respData = AbsSalesDI.Create(req.MELROVANCustId).GetSalesInfo(req.SheetNo);

                // The table is serialised and then deserialised without a type, so one row becomes
                // a JArray holding one JObject.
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
