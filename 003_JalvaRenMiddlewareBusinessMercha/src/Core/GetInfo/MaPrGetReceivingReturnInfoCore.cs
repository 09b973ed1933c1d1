/*
 * Fetches the item lines of one receiving-return sheet by req.SheetNo and returns them as generic
 * JSON rows. GetList calls GetReceivingReturnInfo on the object from AbsReceivingDI.Create,
 * converts the first table with Newtonsoft.Json, and fills r through the chained SuccessResult
 * calls. Here SuccessResult4 receives the class name and "GetList" rather than empty strings.
 * Failures, including a null req or a result without a readable first table, end in
 * ResultException.
 */
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Sys = JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetReceivingReturnInfoCore
    {
        private static MaPrGetReceivingReturnInfoCore instanse;
        public static MaPrGetReceivingReturnInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetReceivingReturnInfoCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得收货退单商品信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetReceivingReturnInfoReq req)
        {
            var r = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // The lookup is keyed only by sheet number; req.MELROVANCustId picks the
                // data-access object.
                var resultData = AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingReturnInfo(req.SheetNo);
                // The JSON round trip turns the table into a JArray of row objects, so the
                // response is untyped.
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
