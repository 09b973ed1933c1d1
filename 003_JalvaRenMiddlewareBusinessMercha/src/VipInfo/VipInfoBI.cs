/*
 * Exposes member and POS discount-scheme operations. Most methods get a data-access object from
 * AbsVipInfoDI.Create for the request's customer id, run one query, and turn the first DataTable
 * of the returned DataSet into JSON through a Newtonsoft serialize/deserialize round trip.
 * Single-record methods return the first array element, or an empty object when there are no rows;
 * list methods return the whole array. GetVipDetail hands all work to a helper, and GetVipList can
 * read from the middle platform instead of the database. Every method catches exceptions and
 * passes the prepared result by ref to DBHelper.Instance.ResultException, then returns it.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Business.MerchantAssistant.VipInfo.VipInfoBIHelper;
using JalvaRen.Middleware.Business.MerchantAssistant.VipPayInfo;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.VipInfoDI;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipInfo
{
    /// <summary>
    /// 外租商户助手2.0
    /// </summary>
    public class VipInfoBI : AccessTokenBaseBLL
    {
        /// <summary>
        /// 新增会员
        /// </summary>
        /// <param name="req">请求对象</param>
        public ReturnModel<object> InsertVipInfo(InsertVipInfoReq req)
        {
            // Data starts as an empty object, so the error path never hands back null Data unless
            // ResultException replaces it.
            var result = new ReturnModel<object>() { Data = new object() };
            try
            {
                var ds = AbsVipInfoDI.Create(req.MELROVANCustId).InsertVipInfo(req);

                // Newtonsoft writes a DataTable as an array of row objects, so the deserialized
                // value is a JArray and the cast holds; a missing table throws IndexOutOfRange
                // into the catch.
                JArray arrayJson = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[0]));

                // The product code decides which table holds the new member. For codes 4, 18, 19,
                // 21 and 29 the second table replaces the first, and every other code keeps
                // Tables[0].
                switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
                {
                    case "4": // 与18一样需要对卡号特殊处理
                    case "18":
                    case "19":
                    case "21":
                    case "29":
                        // Without this guard a single-table result would throw; with it such a
                        // result falls back to the first table.
                        if (ds.Data.Tables.Count >= 2)
                        {
                            arrayJson = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Data.Tables[1]));
                        }
                        break;
                    default:
                        break;
                }

                // Only the first row is returned. An empty table gives an empty JArray whose
                // FirstOrDefault is null, so an empty object is sent instead.
                return result.SuccessResult1().SuccessResult2(arrayJson?.FirstOrDefault() ?? new object()).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                // The result keeps the empty Data set above; the class name and method name are
                // passed so the failure can be attributed.
                DBHelper.Instance.ResultException(ref result, "", e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        /// <summary>
        /// 获取会员详细
        /// </summary>
        /// <param name="req">请求对象</param>
        public ReturnModel<object> GetVipDetail(GetVipDetailReq req)
        {
            var result = new ReturnModel<object>() { Data = new object() };
            try
            {
                // The helper chosen by Create(req) builds the whole ReturnModel itself; this
                // method only adds the exception handling.
                return AbsVipInfoBIHelper.Create(req).GetVipDetail();
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException(ref result, "", e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        /// <summary>
        /// 获取会员类型
        /// </summary>
        /// <param name="req">请求对象</param>
        public ReturnModel<object> GetVipType(GetVipTypeReq req)
        {
            // List methods start Data as an empty list, so a failure still serializes as an empty
            // array.
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object> { } };
            try
            {
                // The whole first table is returned as an array, one object per row.
                object json = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsVipInfoDI.Create(req.MELROVANCustId).GetVipType(req).Data.Tables[0]));

                return result.SuccessResult1().SuccessResult2(json).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException(ref result, "", e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        /// <summary>
        /// 获取会员列表
        /// </summary>
        /// <param name="req">请求对象</param>
        public ReturnModel<object> GetVipList(GetVipListReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object> { } };
            try
            {
                object json = null;

                // When the middle-platform mode is on, only req.VipNo is sent. The other filters
                // in req are not used on this path, and the four-column table from
                // GetVipDetailListZT is serialized like a database table.
                if (JalvaRen.Middleware.Data.PDA.HttpRequestZT.IsCyraVia())
                {
                    json = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(
                        DefaultVipPayCommonBIZT.GetVipDetailListZT(req.VipNo)));

                    return result.SuccessResult1().SuccessResult2(json).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
                }

                // Database path, used only when the middle-platform check above is false.
                json = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsVipInfoDI.Create(req.MELROVANCustId).GetVipList(req).Data.Tables[0]));

                return result.SuccessResult1().SuccessResult2(json).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException(ref result, "", e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        /// <summary>
        /// 门店POS优惠方案查询
        /// </summary>
        /// <param name="req">请求对象</param>
        public ReturnModel<object> GetCounterList(GetCounterListReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object> { } };
            try
            {
                // All rows of the first table are returned as the scheme list.
                object json = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsVipInfoDI.Create(req.MELROVANCustId).GetCounterList(req).Data.Tables[0]));

                return result.SuccessResult1().SuccessResult2(json).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException(ref result, "", e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        /// <summary>
        /// 门店POS优惠方案明细查询
        /// </summary>
        /// <param name="req">请求对象</param>
        public ReturnModel<object> GetCounterDetail(GetCounterDetailReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>() { Data = new object() };
            try
            {
                // Single-record query: only the first row below reaches the caller, and any
                // further rows are dropped.
                JArray json = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsVipInfoDI.Create(req.MELROVANCustId).GetCounterDetail(req).Data.Tables[0]));

                return result.SuccessResult1().SuccessResult2(json?.FirstOrDefault() ?? new object()).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException(ref result, "", e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        /// <summary>
        /// 门店POS优惠方案新增
        /// </summary>
        /// <param name="req">请求对象</param>
        public ReturnModel<object> InsertCounterInfo(InsertCounterInfoReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>() { Data = new object() };
            try
            {
                // The insert's first result row, usually the stored record, is returned. With no
                // rows the caller gets an empty object.
                JArray json = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsVipInfoDI.Create(req.MELROVANCustId).InsertCounterInfo(req).Data.Tables[0]));

                return result.SuccessResult1().SuccessResult2(json?.FirstOrDefault() ?? new object()).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException(ref result, "", e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        /// <summary>
        /// 门店POS优惠方案条件明细查询
        /// </summary>
        /// <param name="req">请求对象</param>
        public ReturnModel<object> GetCounterItemList(GetCounterItemListReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>() { Data = new List<object> { } };
            try
            {
                // Returns every condition row of the first table unchanged.
                object json = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsVipInfoDI.Create(req.MELROVANCustId).GetCounterItemList(req).Data.Tables[0]));

                return result.SuccessResult1().SuccessResult2(json).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException(ref result, "", e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        /// <summary>
        /// 门店POS优惠方案发放
        /// </summary>
        /// <param name="req">请求对象</param>
        public ReturnModel<object> GetCounterGrant(GetCounterGrantReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>() { Data = new object() };
            try
            {
                // Grant result comes back as a single record built from the first row.
                JArray json = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsVipInfoDI.Create(req.MELROVANCustId).GetCounterGrant(req).Data.Tables[0]));

                return result.SuccessResult1().SuccessResult2(json?.FirstOrDefault() ?? new object()).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException(ref result, "", e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
