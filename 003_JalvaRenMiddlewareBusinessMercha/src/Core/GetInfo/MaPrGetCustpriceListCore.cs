/*
 * Fetches customer delivery prices (送货价) for one tenant through a single shared instance that is
 * created lazily. GetList forwards six request fields to the tenant's customer-price data-access
 * object and returns its typed list result unchanged. Exceptions are caught, and the prepared
 * result holding an empty list goes to DBHelper.Instance.ResultException and is returned.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.CustpriceDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取客户送货价
    /// </summary>
    public class MaPrGetCustpriceListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// The shared instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrGetCustpriceListCore instanse = null;
        /// <summary>
        /// 获取MaPrGetCustpriceListCore实例
        /// </summary>
        public static MaPrGetCustpriceListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetCustpriceListCore();
                }
                return instanse;
            }
        }

        #region 获取客户送货价

        /// <summary>
        /// 获取客户送货价
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<System.Collections.Generic.List<MaPrGetCustpriceListResp>> GetList(MaPrGetCustpriceListReq req)
        {
            // Used only when an exception is caught. Success returns the data layer's model.
            ReturnModel<System.Collections.Generic.List<MaPrGetCustpriceListResp>> result = new ReturnModel<System.Collections.Generic.List<MaPrGetCustpriceListResp>>
            {
                Data = new System.Collections.Generic.List<MaPrGetCustpriceListResp>()
            };

            try
            {
                // The data-access object is chosen per tenant from MELROVANCustId.
                ICustpriceDI iDI = AbsCustpriceDI.Create(req.MELROVANCustId);
                // The argument order is RowVersion, ItemId, UnitNo, QueryCount, CustomerId,
                // BranchNo. Reordering these would feed values into the wrong parameters wherever
                // their types allow it.
                return result=iDI.GetCustpriceList(req.RowVersion, req.ItemId, req.UnitNo, req.QueryCount, req.CustomerId, req.BranchNo);
            }
            catch (Exception ex)
            {
                // result goes by ref with the class and method names, so the helper can record the
                // failure.
                DBHelper.Instance.ResultException<System.Collections.Generic.List<MaPrGetCustpriceListResp>>(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        #endregion
    }
}
