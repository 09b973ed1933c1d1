/*
 * Returns a tenant's purchase-order list (订购单) as untyped JSON through a single shared instance
 * that is created lazily. GetList asks the tenant's delivery data-access object for sheets in a
 * date range for an operator. It round-trips the first returned table through Newtonsoft.Json into
 * generic tokens keyed by column name and wraps them in a success result. Exceptions go to
 * DBHelper.Instance.ResultException.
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
    /// 获取订购单列表
    /// </summary>
    public class MaPrGetDeliveryOrilistCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// The shared instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrGetDeliveryOrilistCore instanse = null;
        /// <summary>
        /// 获取MaPrGetDeliveryOrilistCore实例
        /// </summary>
        public static MaPrGetDeliveryOrilistCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryOrilistCore();
                }
                return instanse;
            }
        }

        #region 获取订购单列表

        /// <summary>
        /// 获取订购单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetDeliveryOrilistReq req)
        {
            // Data is an empty list until success replaces it.
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new System.Collections.Generic.List<object>()
            };
            try
            {
                // Builds the delivery data-access object for the tenant named by MELROVANCustId.
                IDeliveryDI iDI = AbsDeliveryDI.Create(req.MELROVANCustId);
                // The arguments go in the order BeginDate, EndDate, OperId.
                var jsonText=iDI.GetDeliveryOriList(req.BeginDate, req.EndDate, req.OperId);
                // Only the first table is read. A null Data or a missing table throws and ends in
                // the catch block.
                var json= JsonConvert.SerializeObject(jsonText.Data.Tables[0]);
                object jsonObj= JsonConvert.DeserializeObject(json);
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
