/*
 * Runs three read-only template queries for the customer named in the request. Each one gets a
 * data-access object keyed by the request's MELROVANCustId, takes the first table of the DataSet
 * it returns, and turns that table into a JSON-shaped object by serializing and deserializing it
 * with Newtonsoft. Success and failure both come back in a ReturnModel<object>, and any exception
 * is handed to DBHelper's ResultException, which fills in the same ret instance.
 */
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using System;
using JalvaRen.Middleware.Data.MerchantAssistant.BusinessTemplateDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using System.Data;
using Newtonsoft.Json;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.BusinessTemplate
{
    public class BusinessTemplateBI : AccessTokenBaseBLL
    {

        public ReturnModel<object> GetTemplateList(BusinessTemplateReq req)
        {

            // ret is built before the try block and given a non-null Data, so the catch path has
            // an object to pass by ref and return even when the query fails before any result
            // exists.
            ReturnModel<object> ret = new ReturnModel<object>();
            ret.Data = new object();
            try
            {

                // A null Data, or a DataSet with no tables, makes the Tables[0] access throw, so
                // the call ends in the catch instead of returning an empty list.
                var dataSet = AbsBusinessTemplateDI.Create(req.MELROVANCustId).GetTemplateList(req).Data;
                DataTable dataTanles = dataSet.Tables[0];
                // Serializing a DataTable gives a JSON array with one object per row and one
                // property per column, and the untyped DeserializeObject turns it back into a
                // JArray, so rows reach the caller as JSON objects and not as DataRows.
                var result = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(dataSet.Tables[0]));
                return ret.SuccessResult1().SuccessResult2(result).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                // The runtime type name and the current method name tell the handler which call
                // failed; ret is changed through ref and then returned as it is.
                DBHelper.Instance.ResultException(ref ret, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }

        }

        public ReturnModel<object> GetBranchTemplateList(BusinessTemplateReq req)
        {
            ReturnModel<object> ret = new ReturnModel<object>();
            ret.Data = new object();
            try
            {
                // Same path as GetTemplateList, written as one expression over the branch query;
                // only the first table is used.
                var result = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsBusinessTemplateDI.Create(req.MELROVANCustId).GetBranchTemplateList(req).Data.Tables[0]));
                return ret.SuccessResult1().SuccessResult2(result).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }

        public ReturnModel<object> GetItemTemplateList(BusinessTemplateReq req)
        {
            ReturnModel<object> ret = new ReturnModel<object>();
            ret.Data = new object();
            try
            {
                var result = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsBusinessTemplateDI.Create(req.MELROVANCustId).GetItemTemplateList(req).Data.Tables[0]));
                return ret.SuccessResult1().SuccessResult2(result).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return ret;
            }
        }
    }
}
