/*
 * Fetches one transfer-out sheet by sheet number for a tenant through the transfer data layer and
 * returns that layer's envelope as it comes. A single instance, created on the first read of
 * Instance, is shared. When the lookup throws, the prebuilt envelope with an empty list is passed
 * by ref to DBHelper's ResultException and then returned.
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
    /// 调出单详情 
    /// </summary>
    public class MaPrGetTransferoutInfoCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Null until the first read of Instance, then kept for every later read.
        /// </summary>
        private static MaPrGetTransferoutInfoCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetTransferoutInfoCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetTransferoutInfoCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 调出单详情 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetTransferoutInfoResp>> GetList(MaPrGetTransferoutInfoReq req)
        {
            // Data starts as an empty list rather than null, so the envelope returned after a
            // failure still holds a list.
            ReturnModel<List<MaPrGetTransferoutInfoResp>> result = new ReturnModel<List<MaPrGetTransferoutInfoResp>>()
            {
                Data = new List<MaPrGetTransferoutInfoResp>()
            };
            try
            {
                // The transfer-out sheet is looked up by SheetNo inside the tenant chosen by
                // MELROVANCustId. The data layer's envelope is returned unchanged.
                return result = AbsTransferDI.Create(req.MELROVANCustId).GetTransferoutInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                // The runtime type name and the method name GetList go with the exception so the
                // failure can be traced here.
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
