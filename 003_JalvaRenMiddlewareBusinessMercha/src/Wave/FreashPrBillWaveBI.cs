/*
 * Business layer for fresh-store receiving bills. Each public method asks
 * AbsFreashPrBillWaveDI.Create for the data-access object that matches req.MELROVANCustId, calls
 * the data method of the same name, and wraps the outcome in a ReturnModel. Query methods turn the
 * first table of the returned DataSet into JSON rows and return either the whole array or just its
 * first row. Every method builds its ReturnModel with placeholder Data before the call. When
 * anything throws, it hands that model by ref to DBHelper.Instance.ResultException and returns it.
 * The remote and local subclasses forward to these methods.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Data.MerchantAssistant.FreashPrBillWaveDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Wave
{
    /// <summary>
    /// 日期:2020-09-10
    /// 功能描述:生鲜店收货单
    /// </summary>
    public class FreashPrBillWaveBI : AccessTokenBaseBLL
    {
        /// <summary>
        /// Returns every row of the first result table as a JSON array. A table with no rows gives
        /// an empty array, while a null DataSet or one without tables throws and ends in the catch
        /// block.
        /// </summary>
        public ReturnModel<Object> GetFreashPrBillWavelist(FreashPrBillWaveReq req)
        {
            ReturnModel<object> r = new ReturnModel<object>
            {
                Data = new object()
            };
            // Newtonsoft serialises a DataTable as an array of row objects keyed by column name,
            // so deserialising to dynamic yields a JArray of those rows.
            try
            {
                //sp获取数据
                DataSet ds= AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetFreashPrBillWavelist(req).Data;
                //对象解析
                var result= JsonConvert.DeserializeObject<dynamic>(JsonConvert.SerializeObject(ds.Tables[0]));
                // SuccessResult2 carries the converted rows; the other chained calls supply the
                // "成功" text, two empty strings and 0.
                return r.SuccessResult1().SuccessResult2(result).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                // The runtime type name is logged, so a call made on a FreashPrBillWaveLocalBI
                // instance reports that subclass rather than this class.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return r;
            }
        }

        /// <summary>
        /// Same pipeline as the list query, but using the detail data call; all rows of the first
        /// table are returned.
        /// </summary>
        public ReturnModel<Object> GetFreashPrBillWaveDetail(FreashPrBillWaveReq req)
        {
            ReturnModel<object> r = new ReturnModel<object>()
            {
                Data = new object()
            };
            try
            {
                //sp获取数据
                DataSet ds = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetFreashPrBillWaveDetail(req).Data;
                //对象解析
                var result = JsonConvert.DeserializeObject<dynamic>(JsonConvert.SerializeObject(ds.Tables[0]));
                return r.SuccessResult1().SuccessResult2(result).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return r;
            }
        }

        /// <summary>
        /// Unlike the query methods, this one returns the data layer's ReturnModel as it is, so its
        /// status and Data come straight from there. The prebuilt r with an empty
        /// FreashPrBillWaveDTO only reaches the caller when an exception is caught.
        /// </summary>
        public ReturnModel<FreashPrBillWaveDTO> InsertFreashPrBillWave(FreashPrBillWaveReq req)
        {
            ReturnModel<FreashPrBillWaveDTO> r = new ReturnModel<FreashPrBillWaveDTO>
            {
                Data = new FreashPrBillWaveDTO()
            };
            try
            {
                return AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).InsertFreashPrBillWave(req);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return r;
            }
        }

        /// <summary>
        /// 执行检查_判断是否有重复的未提交收货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetfreashPrBillCheckNewRequestBill(FreashPrBillWaveReq req)
        {
            ReturnModel<object> r = new ReturnModel<object>()
            {
                Data = new object()
            };
            try
            {
                //sp获取数据
                DataSet ds = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetfreashPrBillCheckNewRequestBill(req).Data;
                //对象解析
                JArray result = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Tables[0]));
                // Only the first row is returned. For a two-row table the result is the first
                // row's JSON object, and an empty table yields a bare new object().
                return r.SuccessResult1().SuccessResult2(result?.FirstOrDefault() ?? new object()).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return r;
            }
        }

        /// <summary>
        /// 执行添加_生成新的收货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetfreashPrBillAddNewRequestBill(FreashPrBillWaveReq req)
        {
            ReturnModel<object> r = new ReturnModel<object>()
            {
                Data = new object()
            };
            // The data layer already returns typed FreashBillWaveDTO items, so no DataSet
            // conversion happens. Only its Data is copied into r, with null replaced by an empty
            // list; its own status fields are not carried over.
            try
            {
                //sp获取数据
                ReturnModel<List<FreashBillWaveDTO>> ds = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetfreashPrBillAddNewRequestBill(req);
                //对象解析
                return r.SuccessResult1().SuccessResult2(ds.Data ?? new List<FreashBillWaveDTO>()).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return r;
            }
        }

        /// <summary>
        /// 获取生鲜收货选择列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns>生鲜收货选择列表</returns>
        public ReturnModel<Object> GetFreashPrBillWaveListChoose(FreashPrBillWaveReq req)
        {
            // Returns all rows of the first table, just as GetFreashPrBillWavelist does.
            ReturnModel<object> r = new ReturnModel<object>
            {
                Data = new object()
            };
            try
            {
                //sp获取数据
                DataSet ds = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetFreashPrBillWaveListChoose(req).Data;
                //对象解析
                var result = JsonConvert.DeserializeObject<dynamic>(JsonConvert.SerializeObject(ds.Tables[0]));
                return r.SuccessResult1().SuccessResult2(result).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return r;
            }
        }

        /// <summary>
        /// 收货_整货_扫描_判断商品性质及组成
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetFreashPrBillItemCheck(FreashPrBillWaveReq req)
        {
            ReturnModel<object> r = new ReturnModel<object>()
            {
                Data = new object()
            };
            try
            {
                //sp获取数据
                DataSet ds = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetFreashPrBillItemCheck(req).Data;
                //对象解析
                JArray result = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(ds.Tables[0]));
                // As in the duplicate check, only the first row of the scan result is returned, or
                // an empty object when the table has no rows.
                return r.SuccessResult1().SuccessResult2(result?.FirstOrDefault() ?? new object()).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return r;
            }
        }

        /// <summary>
        /// 获取仓库收货任务列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Object> GetFreashPrBillWaveStatus(FreashPrBillWaveReq req)
        {
            ReturnModel<object> r = new ReturnModel<object>
            {
                Data = new object()
            };
            // Returns every row of the first table. A null Data from the data layer makes
            // ds.Tables throw, which ends in the catch block.
            try
            {
                //sp获取任务列表集合
                DataSet ds = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetFreashPrBillWaveStatus(req).Data;
                //对象解析
                var result = JsonConvert.DeserializeObject<dynamic>(JsonConvert.SerializeObject(ds.Tables[0]));
                return r.SuccessResult1().SuccessResult2(result).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
