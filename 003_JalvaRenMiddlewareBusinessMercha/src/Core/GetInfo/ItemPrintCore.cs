/*
 * Handles print queries against the print data layer created for req.MELROVANCustId.
 * GetItemPrintData first stamps the request with a FlowId taken from the clock. It stores the
 * requested items when there are any, then reads the print rows back. GetItemPrintColumn passes
 * the data layer's typed result straight through. GetShoppingCartList returns a table converted to
 * JSON. Every method turns an exception into an error ReturnModel instead of throwing.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.PrintDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取打印内容
    /// </summary>
    public class ItemPrintCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Shared instance returned by Instance, created on first read.
        /// </summary>
        private static ItemPrintCore instanse;

        public static ItemPrintCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new ItemPrintCore();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 获取打印内容
        /// </summary>
        public ReturnModel<object> GetItemPrintData(MaPrItemPrintReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new List<object>()
            };
            try
            {
                //商品对应的打印价格 
                req.FlowId = DateTime.Now.ToString("yyyyMMddHHmmssffff");
                // InsertPrintData and the GetItemPrintData call below both get this same req, so
                // both see the FlowId set just above. req.Items must not be null, because Any() on
                // null throws into the catch. With an empty list nothing is inserted, but the read
                // still runs.
                if (req.Items.Any())
                {
                    AbsPrintDI.Create(req.MELROVANCustId).InsertPrintData(req);
                }

                // Every row of the first table becomes Data, as a JSON array. The result is not
                // cast to JArray and not trimmed to one row.
                var obj = JsonConvert.DeserializeObject(
                JsonConvert.SerializeObject(AbsPrintDI.Create(req.MELROVANCustId).GetItemPrintData(req).Data.Tables[0]));

                // This path reports ReturnEnum.ReturnEmptyRecord (请求体为空) together with the message 成功.
                result.CommonResult1(ReturnEnum.ReturnEmptyRecord).CommonResult2(obj).CommonResult3("成功")
                    .CommonResult4("", "").CommonResult5("").CommonResult6(0);
                return result;
            }
            catch (Exception e)
            {
                // The shared result goes to ResultException, but the caller receives a new
                // ReturnModel built by the ExceptionResult chain with message 异常.
                DBHelper.Instance.ResultException<object>(ref result, "", e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                var _result = new ReturnModel<object>();
                _result.ExceptionResult1()
                    .ExceptionResult2(e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name)
                    .ExceptionResult3("异常")
                    .ExceptionResult4("");
                return _result;
            }
        }
        /// <summary>
        /// 获取打印列名称
        /// </summary>
        public ReturnModel<List<MaPrItemPrintResp>> GetItemPrintColumn(ItemPrintColumnReq req)
        {
            // Placeholder with an empty list. A success replaces it whole, and a failure has it
            // filled in by the inherited ResultException.
            ReturnModel<List<MaPrItemPrintResp>> result = new ReturnModel<List<MaPrItemPrintResp>>()
            {
                Data = new List<MaPrItemPrintResp>()
            };
            try
            {
                // The data layer's typed list is returned without any JSON conversion.
                result = AbsPrintDI.Create(req.MELROVANCustId).GetItemPrintColumn(req);
                return result;
            }
            catch (Exception e)
            {
                ResultException<List<MaPrItemPrintResp>>(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
        }
        /// <summary>
        /// 获取购物车列表
        /// </summary>
        public ReturnModel<object> GetShoppingCartList(ShoppingCartReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new List<object>()
            };
            try
            {
                // All rows of the first table are returned as Data, and the list is not cut down
                // to a single row.
                var obj = JsonConvert.DeserializeObject(
                JsonConvert.SerializeObject(AbsPrintDI.Create(req.MELROVANCustId).GetShoppingCartList(req).Data.Tables[0]));
                return result.SuccessResult1().SuccessResult2(obj).SuccessResult3("成功")
                    .SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                // On failure the result keeps its empty list as Data and gets its error fields
                // from ResultException.
                DBHelper.Instance.ResultException<object>(ref result, "", e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
