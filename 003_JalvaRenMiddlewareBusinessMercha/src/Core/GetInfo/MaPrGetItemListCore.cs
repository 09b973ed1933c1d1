/*
 * Fetches a page of item rows through GetYuShangItemList and returns the first result table as
 * JSON-shaped data. If the first call reports status "-9", it retries once with the page size
 * forced to 100. Errors are turned into the returned model rather than thrown.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetItemListCore : AccessTokenBaseBLL
    {
        static MaPrGetItemListCore instanse;
        public static MaPrGetItemListCore Instance { get { if (instanse == null) instanse = new MaPrGetItemListCore(); return MaPrGetItemListCore.instanse; } }
        /// <summary>
        /// 获取预售PDA基础信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetItemListReq req)
        {
            // Data starts as an empty list, so the catch path returns a model with a non-null
            // payload.
            ReturnModel<object> r = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                // Arguments go positionally as ItemNo, RowVersion, QueryCount, BranchNo; changing
                // their order changes the query.
                ReturnModel<System.Data.DataSet> dt = AbsItemDI.Create(req.MELROVANCustId).GetYuShangItemList(req.ItemNo, req.RowVersion, req.QueryCount, req.BranchNo);
                if (dt.StatusNo == "-9")
                {
                    // This writes into the caller's req, so the caller sees QueryCount as 100
                    // after a retry. For example, a request with QueryCount 500 that gets "-9" is
                    // sent again with 100.
                    req.QueryCount = 100;
                    dt = AbsItemDI.Create(req.MELROVANCustId).GetYuShangItemList(req.ItemNo, req.RowVersion, req.QueryCount, req.BranchNo);
                }
                // Serializing a DataTable with Newtonsoft gives an array of row objects, and
                // deserializing without a target type gives a token tree that serializes back the
                // same way. Only Tables[0] is used, and a null Data lands in the catch.
                object obj = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(dt.Data.Tables[0]));
                // The converted rows become the payload of the chained success reply.
                return r.SuccessResult1().SuccessResult2(obj).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
