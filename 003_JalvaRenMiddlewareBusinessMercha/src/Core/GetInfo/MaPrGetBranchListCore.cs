/*
 * Serves branch (门店) lists for one tenant through a single shared instance that is created lazily.
 * Both query methods build that tenant's branch data-access object from the request's
 * MELROVANCustId. GetList passes the data layer's typed result through unchanged. GetList2 turns
 * the first returned table into untyped JSON and wraps it in a success result. Any exception goes
 * to DBHelper.Instance.ResultException together with the prepared result, so callers get a
 * ReturnModel back instead of an exception.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.BranchDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取门店信息
    /// </summary>
    public class MaPrGetBranchListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// The one shared instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrGetBranchListCore instanse = null;
        /// <summary>
        /// 获取MaPrGetBranchListCore实例
        /// </summary>
        public static MaPrGetBranchListCore Instance
        {
            get
            {
                // The first read creates the instance, and every later read returns that same
                // object.
                if (instanse == null)
                {
                    instanse = new MaPrGetBranchListCore();
                }
                return instanse;
            }
        }

        #region 获取门店信息

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<System.Collections.Generic.List<MaPrGetBranchListResp>> GetList(MaPrGetBranchListReq req)
        {
            // Pre-filled with an empty list. The success path returns the data layer's own model,
            // so this object is returned only from the catch block.
            ReturnModel<System.Collections.Generic.List<MaPrGetBranchListResp>> result = new ReturnModel<System.Collections.Generic.List<MaPrGetBranchListResp>>
            {
                Data = new System.Collections.Generic.List<MaPrGetBranchListResp>()
            };
            try
            {
                // The data-access object is chosen per tenant from MELROVANCustId, so every query runs
                // against that tenant's data.
                IBranchDI iDI = AbsBranchDI.Create(req.MELROVANCustId);
                // RowVersion is the only value passed on. The data layer's model, with its status
                // and message, goes back to the caller as is.
                return iDI.GetBranchList(req.RowVersion);
            }
            catch (Exception ex)
            {
                // result is passed by ref along with the class and method names, so the helper can
                // fill in the failure before it is returned.
                DBHelper.Instance.ResultException<System.Collections.Generic.List<MaPrGetBranchListResp>>(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        #endregion

        #region 获取门店信息

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList2(MaPrGetBranchListReq2 req)
        {
            // Data starts as an empty list and is replaced only on success, so a failure carries
            // an empty list unless the error handler changes it.
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new System.Collections.Generic.List<object>()
            };

            try
            {
                IBranchDI iDI = AbsBranchDI.Create(req.MELROVANCustId);
                // The status fields of this data-layer result are not read; only its first table
                // is used.
                var jsonText = iDI.GetBranchList2(req.OperId);
                // Serializing the table and parsing it back with no target type gives generic JSON
                // tokens keyed by column name, so no response class is needed. A null Data or a
                // missing table throws and ends in the catch block.
                var json= JsonConvert.SerializeObject(jsonText.Data.Tables[0]);
                object jsonObj = JsonConvert.DeserializeObject(json);
                // The chain marks the result successful, stores the parsed rows, sets the message
                // 成功 (success), two empty strings and 0, and returns its final value.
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
