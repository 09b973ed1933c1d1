/*
 * Fetches order-sheet master rows (订货单主表) for one tenant, filtered by approval date and branch,
 * through a single shared instance that is created lazily. GetList builds the tenant's delivery
 * data-access object and returns its typed list model unchanged. On an exception, the prepared
 * result holding an empty list goes to DBHelper.Instance.ResultException with the class and method
 * names and is returned.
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
    /// 获取订货单主表
    /// </summary>
    public class MaPrGetDeliveryMasterCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// The shared instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrGetDeliveryMasterCore instanse = null;
        /// <summary>
        /// 获取MaPrGetDeliveryMasterCore实例
        /// </summary>
        public static MaPrGetDeliveryMasterCore Instance
        {
            get
            {
                // The first read creates the instance, and later reads reuse it.
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryMasterCore();
                }
                return instanse;
            }
        }

        #region 获取订货单主表

        /// <summary>
        /// 获取订货单主表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<System.Collections.Generic.List<MaPrGetDeliveryMasterResp>> GetList(MaPrGetDeliveryMasterReq req)
        {
            // Returned only from the catch path, because success returns the data layer's model.
            ReturnModel<System.Collections.Generic.List<MaPrGetDeliveryMasterResp>> result = new ReturnModel<System.Collections.Generic.List<MaPrGetDeliveryMasterResp>>
            {
                Data = new System.Collections.Generic.List<MaPrGetDeliveryMasterResp>()
            };
            try
            {
                // The data-access object is chosen per tenant from MELROVANCustId.
                IDeliveryDI iDI = AbsDeliveryDI.Create(req.MELROVANCustId);
                // ApproveDate and BranchNo are the only filters. The data layer's model, including
                // its status and message, is returned directly.
                return result = iDI.GetDeliveryMaster(req.ApproveDate, req.BranchNo);
            }
            catch (Exception ex)
            {
                // result goes by ref so the helper can fill in the failure details.
                DBHelper.Instance.ResultException<System.Collections.Generic.List<MaPrGetDeliveryMasterResp>>(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        #endregion
    }
}
