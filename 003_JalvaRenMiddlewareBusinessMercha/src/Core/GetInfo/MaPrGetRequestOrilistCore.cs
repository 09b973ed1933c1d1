/*
 * Lists original request sheets for a date range and an operator. The class derives from
 * AccessTokenBaseBLL but GetList uses none of its members. It calls GetRequestOriList on the
 * object from AbsRequestDI.Create with req.BeginDate, req.EndDate and req.OperId, converts the
 * first table of the result into untyped JSON rows, and packs them into r. Any exception is
 * written into r by ResultException.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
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
    public class MaPrGetRequestOrilistCore : AccessTokenBaseBLL
    {
        private static MaPrGetRequestOrilistCore instanse;
        public static MaPrGetRequestOrilistCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetRequestOrilistCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得请货单原始单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetRequestOrilistReq req)
        {
            var r = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // Filters are passed by position: begin date, end date, then operator id; no
                // supplier number is used here.
                var respData = AbsRequestDI.Create(req.MELROVANCustId).GetRequestOriList(req.BeginDate, req.EndDate, req.OperId);
                // Newtonsoft.Json turns the table into a JArray, one JObject per row, keyed by
                // column name.
                object data0 = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(respData.Data.Tables[0]));

                return r.SuccessResult1().SuccessResult2(data0).SuccessResult3("成功").SuccessResult4(string.Empty, string.Empty).SuccessResult5(0);
            }
            catch (Exception ex)
            {
                Sys.DBHelper.Instance.ResultException(ref r, string.Empty, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
