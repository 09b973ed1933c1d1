/*
 * Serves two branch lookups, each against the branch data layer created for req.MELROVANCustId.
 * Each method takes the first DataTable of the returned DataSet and round-trips it through
 * Json.NET to get a JArray of row objects. Only the first row is returned as a success result.
 * Errors are written into the same result object by DBHelper.ResultException.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.BranchDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Common.Imp.Sys;
using System;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 店铺
    /// </summary>
    public class BranchCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Shared instance behind Instance, built on first access.
        /// </summary>
        static BranchCore instanse;

        public static BranchCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new BranchCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获取联营店铺门店数
        /// </summary>
        public ReturnModel<object> GetLeagueBranchCredit(GetLeagueBranchCreditReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new object()
            };
            try
            {
                // Serializing a DataTable gives a JSON array with one object per row, so a table
                // with two rows becomes a two-element JArray. If Tables[0] is missing, the
                // exception goes to the catch.
                var obj = (JArray)JsonConvert.DeserializeObject(
                    JsonConvert.SerializeObject(AbsBranchDI.Create(req.MELROVANCustId).GetLeagueBranchCredit(req).Data.Tables[0]));
                // Only the first row is kept. An empty table gives an empty JArray, FirstOrDefault
                // returns null, and an empty object is sent instead. Every success carries message
                // 成功, empty names and 0.
                return result.SuccessResult1().SuccessResult2(obj?.FirstOrDefault() ?? new object()).SuccessResult3("成功")
                    .SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException<object>(ref result, "", e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
        }
        /// <summary>
        /// 获取DC品牌下周转箱数
        /// </summary>
        public ReturnModel<object> GetDcBranchItemQty(GetDcBranchItemQtyReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new object()
            };
            try
            {
                // Same table-to-JArray conversion as GetLeagueBranchCredit, here applied to the
                // table from GetDcBranchItemQty.
                var obj = (JArray)JsonConvert.DeserializeObject(
                    JsonConvert.SerializeObject(AbsBranchDI.Create(req.MELROVANCustId).GetDcBranchItemQty(req).Data.Tables[0]));
                return result.SuccessResult1().SuccessResult2(obj?.FirstOrDefault() ?? new object()).SuccessResult3("成功")
                    .SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                // On failure the pre-built result, whose Data is an empty object, is filled in by
                // reference and returned.
                DBHelper.Instance.ResultException<object>(ref result, "", e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
