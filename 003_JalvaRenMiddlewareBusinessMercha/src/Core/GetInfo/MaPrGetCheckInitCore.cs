/*
 * Fetches the initial data of a stock-check sheet (盘点单) for one tenant through a single shared
 * instance that is created lazily. GetList builds the tenant's check-init data-access object, asks
 * it for rows for an operator and check number, and returns its result unchanged. On an exception,
 * the prepared empty result is handed to DBHelper.Instance.ResultException and returned.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.CheckInitDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取系统盘点单初始
    /// </summary>
    public class MaPrGetCheckInitCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// The shared instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrGetCheckInitCore instanse = null;
        /// <summary>
        /// 获取MaPrGetCheckInitCore实例
        /// </summary>
        public static MaPrGetCheckInitCore Instance
        {
            get
            {
                // The first read creates the instance, and later reads reuse it.
                if (instanse == null)
                {
                    instanse = new MaPrGetCheckInitCore();
                }
                return instanse;
            }
        }

        #region 获取系统盘点单初始

        /// <summary>
        /// 获取系统盘点单初始
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<System.Collections.Generic.List<MaPrGetCheckInitResp>> GetList(MaPrGetCheckInitReq req)
        {
            // The empty list matters only on the catch path.
            ReturnModel<System.Collections.Generic.List<MaPrGetCheckInitResp>> result = new ReturnModel<System.Collections.Generic.List<MaPrGetCheckInitResp>>
            {
                Data = new System.Collections.Generic.List<MaPrGetCheckInitResp>()
            };
            try
            {
                // The data-access object is chosen per tenant from MELROVANCustId.
                ICheckInitDI iDI = AbsCheckInitDI.Create(req.MELROVANCustId);
                // OperId and CheckNo are passed in that order. The data layer's status and message
                // go back unchanged.
                return iDI.GetCheckInit(req.OperId, req.CheckNo);
            }
            catch (Exception ex)
            {
                // result goes by ref, so the helper can record the failure along with the class
                // and method names.
                DBHelper.Instance.ResultException<System.Collections.Generic.List<MaPrGetCheckInitResp>>(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        #endregion
    }
}
