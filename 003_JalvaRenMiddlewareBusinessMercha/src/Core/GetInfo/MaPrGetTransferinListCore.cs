/*
 * Lists a tenant's transfer-in sheets filtered by date range, operator and two branch identifiers,
 * and returns the transfer data layer's envelope unchanged. One instance, created on the first
 * read of Instance, serves all callers. On any exception, the prebuilt envelope with an empty list
 * is passed by ref to DBHelper's ResultException and returned.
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
    /// 调入单列表 
    /// </summary>
    public class MaPrGetTransferinListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Holds the shared object once Instance has been read; it is null before that.
        /// </summary>
        private static MaPrGetTransferinListCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetTransferinListCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetTransferinListCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 调入单列表 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetTransferinListResp>> GetList(MaPrGetTransferinListReq req)
        {
            ReturnModel<List<MaPrGetTransferinListResp>> result = new ReturnModel<List<MaPrGetTransferinListResp>>()
            {
                Data = new List<MaPrGetTransferinListResp>()
            };
            try
            {
                // Arguments are matched by position, so the order begin date, end date, operator,
                // BranchId, BranchIdDb must follow GetTransferinList's parameter order.
                // MELROVANCustId only picks the tenant.
                return result = AbsTransferDI.Create(req.MELROVANCustId).GetTransferinList(req.BeginDate, req.EndDate,req.OperId,req.BranchId,req.BranchIdDb);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
