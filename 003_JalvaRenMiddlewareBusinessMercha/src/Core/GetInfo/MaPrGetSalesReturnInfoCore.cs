/*
 * Fetches one sales return sheet by its sheet number for a single tenant and returns the sales
 * data layer's envelope, typed as a list of response rows. A single instance, created on the first
 * read of Instance, is shared. If the lookup throws, the prebuilt envelope with its empty list is
 * passed by ref to DBHelper's ResultException and then returned.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 销售退货单详情 
    /// </summary>
    public class MaPrGetSalesReturnInfoCore : AccessTokenBaseBLL
    {
        private static MaPrGetSalesReturnInfoCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetSalesReturnInfoCore Instance
        {
            get
            {
                // The object is created on the first read only, and every later read returns that
                // same object.
                if (instanse == null)
                { instanse = new MaPrGetSalesReturnInfoCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 销售退货单详情 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesReturnInfoResp>> GetList(MaPrGetSalesReturnInfoReq req)
        {
            // Data starts as an empty list rather than null, so the envelope returned after an
            // exception still carries a list.
            ReturnModel<List<MaPrGetSalesReturnInfoResp>> result = new ReturnModel<List<MaPrGetSalesReturnInfoResp>>()
            {
                Data = new List<MaPrGetSalesReturnInfoResp>()
            };
            try
            {
                // The return sheet is looked up by SheetNo alone, inside the tenant picked by
                // MELROVANCustId. The data layer's envelope is returned unchanged.
                return result = AbsSalesDI.Create(req.MELROVANCustId).GetSalesReturnInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                // The runtime type name and the method name GetList are passed so the failure can
                // be traced back to this class.
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
