/*
 * Fetches the item Sup list from the item data layer of the request's customer account.
 * GetItemSupList returns the data layer's typed model, while GetItemSupListNew converts the first
 * DataSet table into loose JSON. Both retry once with QueryCount set to 100 when the first call
 * reports status "-9", and both return an error model on exceptions.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using Newtonsoft.Json;
using System.Data;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetItemSupListCore : AccessTokenBaseBLL
    {
        #region 单例
        static MaPrGetItemSupListCore instanse;
        public static MaPrGetItemSupListCore Instance
        {
            get { if (instanse == null) instanse = new MaPrGetItemSupListCore(); return instanse; }
        }
        #endregion
        public ReturnModel<List<MaPrGetItemSupListResp>> GetItemSupList(MaPrGetItemSupListReq req) 
        {
            ReturnModel<List<MaPrGetItemSupListResp>> restResult = new ReturnModel<List<MaPrGetItemSupListResp>>()
            {
                Data = new List<MaPrGetItemSupListResp>()
            };
            try
            {
                ReturnModel<List<MaPrGetItemSupListResp>> result = AbsItemDI.Create(req.MELROVANCustId).GetItemSupList(req);
                //报缓存超长的错误时，减少查询数量重新查询
                if (result.StatusNo == "-9")
                {
                    // This overwrites QueryCount on the caller's own req object. The retry runs
                    // once, and its model is returned whatever its status.
                    req.QueryCount = 100;
                    return restResult = AbsItemDI.Create(req.MELROVANCustId).GetItemSupList(req);
                }
                return result;
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref restResult, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return restResult;
            }
        }
        public ReturnModel<object> GetItemSupListNew(GetItemSupListNewReq req)
        {
            ReturnModel<object> restResult = new ReturnModel<object>()
            {
                Data = new List<object>()
            };
            try
            {
                ReturnModel<DataSet> result = AbsItemDI.Create(req.MELROVANCustId).GetItemSupListNew(req);
                //报缓存超长的错误时，减少查询数量重新查询
                if (result.StatusNo == "-9")
                {
                    req.QueryCount = 100;
                    result =  AbsItemDI.Create(req.MELROVANCustId).GetItemSupListNew(req);
                }
                // Only the first table is used. Serializing a DataTable gives a JSON array of row
                // objects keyed by column name, and untyped deserialization turns that into a
                // JArray. A null or table-less DataSet makes this line throw into the catch.
                object obj = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(result.Data.Tables[0]));
                // The response is built fresh on restResult by the chained SuccessResult calls,
                // with the row array as payload, and no status field of the data-layer result is
                // copied into it here.
                return restResult.SuccessResult1().SuccessResult2(obj).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref restResult, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return restResult;
            }
        }
    }
}
