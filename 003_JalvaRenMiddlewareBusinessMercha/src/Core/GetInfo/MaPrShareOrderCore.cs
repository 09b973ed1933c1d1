/*
 * Builds bill-share responses for one tenant from the DataSet returned by BillShareDI. Both
 * methods turn the DataSet into JSON and parse it back untyped, so column names become JSON
 * property names in the response. GetOrderDetail returns the whole DataSet this way, while
 * GetBillShare splits it into one master row from the first table and detail rows from the second.
 * The two methods use different result builders and different error paths.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.BillShareDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SheetDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrShareOrderCore : AccessTokenBaseBLL
    {
        #region 单例模式
        /// <summary>
        /// Created on the first read of Instance and shared afterwards.
        /// </summary>
        private static MaPrShareOrderCore instanse;
        public static MaPrShareOrderCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrShareOrderCore();
                }
                return instanse;
            }
        }
        #endregion

        /// <summary>
        /// 帳单查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetOrderDetail(OrderShareReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>
                { Data = new List<object>()}; // 确保Data字段已经初始化

            try
            {
                // Newtonsoft writes a DataSet as an object with one array property per table, so
                // dto holds every table of the bill keyed by table name.
                var jsonData = JsonConvert.SerializeObject(AbsBillShareDI.Create(req.MELROVANCustId).GetBillShare(req.OrderNo).Data);
                // 将JSON字符串反序列化为匿名类型列表
                dynamic dto = JsonConvert.DeserializeObject(jsonData);

                result.CommonResult1(ReturnEnum.Success)
                    .CommonResult2(dto)
                    .CommonResult3("成功")
                    .CommonResult4("", "")
                    .CommonResult5("")
                    .CommonResult6(0);

                return result;
            }
            catch (Exception e)
            {
                // Failures here go through the ExceptionResult chain on result instead of
                // DBHelper.ResultException, and are returned straight from the catch.
                return result.ExceptionResult1().ExceptionResult2(e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).
                    ExceptionResult3("异常").
                    ExceptionResult4("");
            }
        }

        /// <summary>
        /// 帳|单查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetBillShare(GetBillShareReq req)
        {
            // Placeholders used in the preset Data and as fallbacks when the query yields no
            // master row or the detail parse gives null.
            object orderMaster = new object();
            List<object> orderDetail = new List<object>();

            var result = new ReturnModel<object> 
                { Data = new { OrderMaster = orderMaster, OrderDetail = orderDetail }, // 确保Data字段已经初始化
                }; 

            try
            {


                // Tables[0] is parsed as a JArray and only its first row becomes OrderMaster,
                // falling back to the empty object when the table has no rows; Tables[1] becomes
                // OrderDetail, with orderDetail used only if parsing yields null, so an empty
                // table still gives an empty array. A DataSet with fewer than two tables makes the
                // indexer throw and sends control to the catch.
                ReturnModel<DataSet> dataSet = AbsBillShareDI.Create(req.MELROVANCustId).GetBillShare(req.SheetNo);
                // orderMaster
                JArray jArray = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(dataSet.Data.Tables[0]));


                // 将返回值的结果集序列化为 JSON 字符串
                string json = JsonConvert.SerializeObject(dataSet.Data.Tables[1]);
                // 将 JSON 字符串反序列化为 C# 对象
                object dto = JsonConvert.DeserializeObject(json) ?? orderDetail;

                /// 返回JSON数据
                return result.SuccessResult1()
                    .SuccessResult2(new { OrderMaster = jArray?.FirstOrDefault() ?? orderMaster, OrderDetail = dto })
                    .SuccessResult3("成功")
                    .SuccessResult4("", "")
                    .SuccessResult5(0);
            }
            catch (Exception e)
            {
                // result is the model built before the try, so it carries the preset OrderMaster
                // and OrderDetail placeholders unless ResultException replaces them.
                DBHelper.Instance.ResultException(ref result, "", e, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }


    }
}
