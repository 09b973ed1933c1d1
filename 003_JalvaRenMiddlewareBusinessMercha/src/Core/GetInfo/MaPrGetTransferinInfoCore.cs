/*
 * Fetches one transfer-in sheet by sheet number for a tenant through the transfer data layer and
 * returns that layer's envelope as it comes. One instance, created on the first read of Instance,
 * is shared by all callers. If the lookup throws, a default envelope with an empty list goes by
 * ref to DBHelper's ResultException and is returned.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.TransferDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 调入单详情 
    /// </summary>
    public class MaPrGetTransferinInfoCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Null until the first read of Instance; later reads return the object kept here.
        /// </summary>
        private static MaPrGetTransferinInfoCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetTransferinInfoCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetTransferinInfoCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 调入单详情 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetTransferinInfoResp>> GetList(MaPrGetTransferinInfoReq req)
        {
            // The caller sees this default only after an exception; on success the data layer's
            // envelope replaces it.
            ReturnModel<List<MaPrGetTransferinInfoResp>> result = new ReturnModel<List<MaPrGetTransferinInfoResp>>()
            {
                Data = new List<MaPrGetTransferinInfoResp>()
            };
            try
            {
                // The transfer-in sheet is looked up by SheetNo in the tenant picked by
                // MELROVANCustId. The data layer's envelope is returned unchanged.
                return result = AbsTransferDI.Create(req.MELROVANCustId).GetTransferinInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                // The full runtime type name and the method name GetList tell the handler which
                // class and method failed.
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
