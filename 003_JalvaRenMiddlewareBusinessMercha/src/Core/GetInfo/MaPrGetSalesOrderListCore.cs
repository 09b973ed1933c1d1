/*
 * Reads one tenant's sales orders for a date range, operator and customer number, and turns the
 * first table of the returned DataSet into an untyped JSON tree for a success envelope. One
 * instance, made on the first read of Instance, serves every caller. Any exception goes to
 * DBHelper's ResultException along with the envelope, which is then returned.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 销售订单列表 
    /// </summary>
    public class MaPrGetSalesOrderListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Null until Instance is first read; later reads reuse the object stored here.
        /// </summary>
        private static MaPrGetSalesOrderListCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetSalesOrderListCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetSalesOrderListCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 销售订单列表 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetSalesOrderListReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new List<Object>()
            };
            try
            {
                #region Json序列化与反序列化
                // Json.NET writes a DataTable as an array of row objects keyed by column name, so
                // columns a and b with one row (1, "x") become [{"a":1,"b":"x"}], and
                // DeserializeObject then yields a JArray. A DataSet with no tables, or a null
                // Data, throws here and lands in the catch.
                var json = JsonConvert.SerializeObject(AbsSalesDI.Create(req.MELROVANCustId).GetSalesOrderList(req.BeginDate, req.EndDate, req.OperId,req.CustNo).Data.Tables[0]);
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
