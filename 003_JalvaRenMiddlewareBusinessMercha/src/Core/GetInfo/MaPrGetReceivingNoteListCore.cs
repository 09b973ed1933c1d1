/*
 * Lists receiving notes for a date range, operator, supplier and branch. GetList calls
 * GetReceivingNoteList on the data-access object from AbsReceivingDI.Create, then converts the
 * first table of the result into generic JSON rows with Newtonsoft.Json before packing them into
 * r. An exception at any step is recorded into r by ResultException instead of being rethrown.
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
    public class MaPrGetReceivingNoteListCore
    {
        private static MaPrGetReceivingNoteListCore instanse;
        public static MaPrGetReceivingNoteListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetReceivingNoteListCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得收货单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetReceivingNoteListReq req)
        {
            var r = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // Filters are passed by position: begin date, end date, operator id, supplier
                // number, then branch number.
                var resultData = AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingNoteList(req.BeginDate, req.EndDate, req.OperId, req.SupNo, req.BranchNo);
                // If resultData or its Data is null, or the first table cannot be read, the
                // exception raised here goes to the catch block and no partial rows are returned.
                object result = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(resultData.Data.Tables[0]));
                // Empty strings go to SuccessResult4 here, where some of the other lookups pass
                // the class and method names.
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
