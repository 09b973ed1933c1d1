/*
 * Returns the details of one order sheet (订货单) as untyped JSON for a tenant, through a single
 * shared instance that is created lazily. GetList looks the sheet up by SheetNo in the tenant's
 * delivery data-access object. It round-trips the first returned table through Newtonsoft.Json, so
 * the rows become generic JSON tokens keyed by column name, and wraps them in a success result.
 * Exceptions go to DBHelper.Instance.ResultException.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取订货单列表单据信息
    /// </summary>
    public class MaPrGetDeliveryInfoCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// The shared instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrGetDeliveryInfoCore instanse = null;
        /// <summary>
        /// 获取MaPrGetDeliveryInfoCore实例
        /// </summary>
        public static MaPrGetDeliveryInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryInfoCore();
                }
                return instanse;
            }
        }

        #region 获取订货单列表单据信息

        /// <summary>
        /// 获取订货单列表单据信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetDeliveryInfoReq req)
        {
            // Data is an empty list until success replaces it with the parsed rows.
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new System.Collections.Generic.List<object>()
            };
            try
            {
                // The data-access object is chosen per tenant from MELROVANCustId.
                IDeliveryDI iDI = AbsDeliveryDI.Create(req.MELROVANCustId);
                // SheetNo is the only value used for the lookup.
                var jsonText=iDI.GetDeliveryInfo(req.SheetNo);
                // The data layer's own status is not checked. A null Data or a missing table
                // throws here and ends in the catch block.
                var json= JsonConvert.SerializeObject(jsonText.Data.Tables[0]);
                object jsonObj = JsonConvert.DeserializeObject(json);
                // Marks the result successful, stores the rows, and sets the message 成功 (success),
                // two empty strings and 0.
                return result.SuccessResult1().SuccessResult2(jsonObj).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
             }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException<object>(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        #endregion
    }
}
