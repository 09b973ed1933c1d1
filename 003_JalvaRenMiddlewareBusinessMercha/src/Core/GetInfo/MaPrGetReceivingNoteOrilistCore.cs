/*
 * Lists original receiving notes for a date range, operator and supplier number. GetList gets a
 * result from GetReceivingNoteOriList, takes its first table, and converts it through a
 * Newtonsoft.Json round trip into a JArray of row objects. The rows, the message "成功", two empty
 * strings and 0 are set on r through the chained SuccessResult calls; any exception is recorded by
 * ResultException instead.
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
    public class MaPrGetReceivingNoteOrilistCore
    {
        private static MaPrGetReceivingNoteOrilistCore instanse;
        public static MaPrGetReceivingNoteOrilistCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetReceivingNoteOrilistCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得收货单原始单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetReceivingNoteOrilistReq req)
        {
            var r = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // Unlike the list of receiving notes, this query takes no branch number.
                var resultData = AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingNoteOriList(req.BeginDate, req.EndDate, req.OperId, req.SupNo);
                // Serialising the table and deserialising without a type yields a JArray; a table
                // with three rows becomes three JObjects keyed by column name.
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
