/*
 * Lists request sheets. GetList forwards the whole request to GetRequestList on the data-access
 * object that AbsRequestDI.Create picks for req.MELROVANCustId, takes the first table of the
 * result and turns it into a JArray of row objects with Newtonsoft.Json. These rows, the message
 * "成功", two empty strings and 0 are set on r through the chained SuccessResult calls; exceptions
 * are written into r by ResultException and r is returned.
 */
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.RequestDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Sys = JalvaRen.Middleware.Common.Imp.Sys;


namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetRequestListCore
    {
        private static MaPrGetRequestListCore instanse;
        public static MaPrGetRequestListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetRequestListCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得请货单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetRequestListReq req)
        {
            var r = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // The request is passed whole rather than field by field.
                var resultData = AbsRequestDI.Create(req.MELROVANCustId).GetRequestList(req);
                // If the result has no readable first table, the exception is handled by the catch
                // block.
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
