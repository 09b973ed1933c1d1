/*
 * Finds transfer-out sheets within a date range for one OperId. The first table from the transfer
 * data layer is converted into JSON-shaped rows and returned in a success reply, with errors
 * turned into the returned model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.TransferDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetTransferoutOrilistCore : AccessTokenBaseBLL
    {
        static MaPrGetTransferoutOrilistCore instanse;
        /// <summary>
        /// The same instance serves every call once the first access has created it.
        /// </summary>
        public static MaPrGetTransferoutOrilistCore Instance { get { if (instanse == null) instanse = new MaPrGetTransferoutOrilistCore(); return MaPrGetTransferoutOrilistCore.instanse; } }
        /// <summary>
        /// 调拨-单号查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetTransferoutOrilistReq req)
        {
            // The empty list keeps Data non-null if the call fails before a reply is built.
            ReturnModel<object> r = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                // Arguments run positionally as BeginDate, EndDate, OperId. Only Tables[0] is
                // converted; a result with no tables throws and ends in the catch.
                object dt = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsTransferDI.Create(req.MELROVANCustId).GetTransferoutOrilist(req.BeginDate, req.EndDate, req.OperId).Data.Tables[0]));
                // Only the rows are used, so any status inside the data layer's model is replaced
                // by this success reply.
                return r.SuccessResult1().SuccessResult2(dt).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                // The failure is reported through r, changed by ref, instead of being rethrown.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
