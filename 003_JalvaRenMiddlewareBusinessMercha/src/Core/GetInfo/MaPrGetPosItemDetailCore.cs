/*
 * Returns Pos item detail for the request's customer account through the item data layer, in two
 * shapes. GetList passes back the data layer's typed model, while GetList2 converts the first
 * table of a DataSet result into loose JSON. Both are reached through a lazily created shared
 * instance and turn exceptions into an error model.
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

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetPosItemDetailCore : AccessTokenBaseBLL
    {
        #region 单例
        static MaPrGetPosItemDetailCore instanse;
        public static MaPrGetPosItemDetailCore Instance
        {
            get { if (instanse == null) instanse = new MaPrGetPosItemDetailCore(); return instanse; }
        }
        #endregion
        public ReturnModel<MaPrGetPosItemDetailResp> GetList(MaPrGetPosItemDetailReq req) 
        {
            ReturnModel<MaPrGetPosItemDetailResp> restResult = new ReturnModel<MaPrGetPosItemDetailResp>()
            {
                Data = new MaPrGetPosItemDetailResp()
            };
            try
            {
                // The whole request goes to the data layer, and its model is returned unchanged.
                // The default holding an empty detail object is only returned through the catch.
                return restResult = AbsItemDI.Create(req.MELROVANCustId).GetPosItemDetail(req);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref restResult, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return restResult;
            }
        }
        public ReturnModel<object> GetList2(MaPrGetPosItemDetailReq req)
        {
            ReturnModel<object> restResult = new ReturnModel<object>()
            {
                Data =new List<object>()
            };
            try
            {
                // Only Data.Tables[0] is kept, and the serialize-then-deserialize round trip turns
                // its rows into a JArray of column-keyed objects. If the data-layer DataSet is
                // null or has no tables, this line throws and the catch builds the result.
                object obj = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsItemDI.Create(req.MELROVANCustId).GetPosItemDetailList(req).Data.Tables[0]));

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
