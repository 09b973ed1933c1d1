/*
 * Lists sales sheets filtered by date range, OperId, CustNo and PayStatus. It takes the first
 * table the sales data layer returns and passes it back as JSON-shaped rows in a success reply.
 * Exceptions become the returned model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetSalesListCore : AccessTokenBaseBLL
    {
        static MaPrGetSalesListCore instanse;
        /// <summary>
        /// Built on first read of Instance and reused afterward.
        /// </summary>
        public static MaPrGetSalesListCore Instance { get { if (instanse == null) instanse = new MaPrGetSalesListCore(); return MaPrGetSalesListCore.instanse; } }
        /// <summary>
        /// 根据日期，经办人查销售单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetSalesListReq req)
        {
            // Starts with an empty list so the catch path returns a payload that is not null.
            ReturnModel<object> r = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                // The filters go positionally as BeginDate, EndDate, OperId, CustNo, PayStatus.
                // Only Tables[0] is read. The JSON round trip turns the DataTable into an array of
                // row objects, and a null Data or an empty set of tables throws into the catch.
                object dt = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsSalesDI.Create(req.MELROVANCustId).GetSalesList(req.BeginDate, req.EndDate, req.OperId, req.CustNo, req.PayStatus).Data.Tables[0]));
                // Any status the data layer set on its own model is not carried over; only its
                // rows are.
                return r.SuccessResult1().SuccessResult2(dt).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                // Errors come back through r after ResultException changes it by ref.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
