/*
 * Reads a tenant's system list by handing the whole request to the system data layer, then
 * re-parses the first table of the returned DataSet through JSON into an untyped tree placed in a
 * success envelope. One instance, created on the first read of Instance, serves all callers.
 * Exceptions are routed with the envelope to DBHelper's ResultException.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.SystemDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 系统参数列表 
    /// </summary>
    public class MaPrGetSystemListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Null until Instance is first read; after that it holds the shared object.
        /// </summary>
        private static MaPrGetSystemListCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetSystemListCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetSystemListCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 系统参数列表 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetSystemListReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new List<Object>()
            };
            try
            {
                #region Json序列化与反序列化
                // Serialising the DataTable gives an array with one object per row, keyed by
                // column name; parsing it again without a target type gives a JArray. A DataSet
                // with no tables or a null Data throws into the catch.
                var json = JsonConvert.SerializeObject(AbsSystemDI.Create(req.MELROVANCustId).GetSystemList(req).Data.Tables[0]);
                //设置返回值类型
                var jsonResult = JsonConvert.DeserializeObject(json);
                #endregion
                return result.SuccessResult1().SuccessResult2(jsonResult).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
