/*
 * Fetches the lines of one order-receiving sheet (订货收货单) for a tenant through a single shared
 * instance that is created lazily. Unlike the receiving-list query, GetList returns the delivery
 * data layer's typed model for the given SheetNo rather than JSON, and passes it through
 * unchanged. On an exception, the prepared result holding an empty list goes to
 * DBHelper.Instance.ResultException and is returned.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取订货收货单列单据信息
    /// </summary>
    public class MaPrGetDeliveryReceivingInfoCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// The shared instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrGetDeliveryReceivingInfoCore instanse = null;
        /// <summary>
        /// 获取MaPrGetDeliveryReceivingInfoCore实例
        /// </summary>
        public static MaPrGetDeliveryReceivingInfoCore Instance
        {
            get
            {
                // The first read creates the instance, and later reads reuse it.
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryReceivingInfoCore();
                }
                return instanse;
            }
        }

        #region 获取订货收货单列单据信息

        /// <summary>
        /// 获取订货收货单列单据信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<System.Collections.Generic.List<MaPrGetDeliveryReceivingInfoResp>> GetList(MaPrGetDeliveryReceivingInfoReq req)
        {
            // Used only on the catch path, because success returns the data layer's model.
            ReturnModel<System.Collections.Generic.List<MaPrGetDeliveryReceivingInfoResp>> result = new ReturnModel<System.Collections.Generic.List<MaPrGetDeliveryReceivingInfoResp>>
            {
                Data = new System.Collections.Generic.List<MaPrGetDeliveryReceivingInfoResp>()
            };
            try
            {
                // Builds the delivery data-access object for the tenant named by MELROVANCustId.
                IDeliveryDI iDI = AbsDeliveryDI.Create(req.MELROVANCustId);
                // SheetNo is the only lookup key. The data layer's status and message go back as
                // is.
                return result = iDI.GetDeliveryReceivingInfo(req.SheetNo);
             }
            catch (Exception ex)
            {
                // result goes by ref so the helper can record the failure with the class and
                // method names.
                DBHelper.Instance.ResultException<System.Collections.Generic.List<MaPrGetDeliveryReceivingInfoResp>>(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        #endregion
    }
}
