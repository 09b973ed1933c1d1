/*
 * Runs a customer list query for one tenant and returns the first result table as loosely typed
 * JSON rows inside a success ReturnModel. The DataSet from CustomerDI is turned into JSON and
 * parsed back without a target type, so callers get whatever columns the query produced. Any
 * exception, including a missing table, goes through DBHelper.ResultException into the preset
 * model.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SheetDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetCustomerListQueryCore : AccessTokenBaseBLL
    {
        #region 单例模式
        /// <summary>
        /// Created on the first read of Instance and shared by all later callers.
        /// </summary>
        private static MaPrGetCustomerListQueryCore instanse;
        public static MaPrGetCustomerListQueryCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetCustomerListQueryCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<object> GetList(MaPrGetCustomerListQueryReq req)
        {
            var ret = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // Newtonsoft writes a DataTable as an array of row objects keyed by column name,
                // so a table with no rows becomes an empty array. If the DataSet has no tables,
                // the Tables indexer throws and the catch takes over.
                var jsonData = JsonConvert.SerializeObject(AbsCustomerDI.Create(req.MELROVANCustId).GetCustomerListQuery(req).Data.Tables[0]);

                // 将JSON字符串反序列化为匿名类型列表
                dynamic dto = JsonConvert.DeserializeObject(jsonData);

                /// 返回JSON数据
                return ret.SuccessResult1()
                    .SuccessResult2(dto)
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);               
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
