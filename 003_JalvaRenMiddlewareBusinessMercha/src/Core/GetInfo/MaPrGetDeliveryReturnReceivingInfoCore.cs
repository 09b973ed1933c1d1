/*
 * Forwards the tenant id and SheetNo to DeliveryDI and returns its ReturnModel unchanged. No
 * result shaping happens here; exceptions are written into an error model by DBHelper.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using JalvaRen.Middleware.Common.WebApi;
using JalvaRen.Middleware.Data.MsSql;


namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// Fetches the receiving details of one delivery-return document, keyed by SheetNo, for the
    /// tenant in req.MELROVANCustId.
    /// </summary>
    public class MaPrGetDeliveryReturnReceivingInfoCore : AccessTokenBaseBLL
    {
        #region 单例模式
        /// <summary>
        /// Created on first access through Instance and kept for the life of the process.
        /// </summary>
        private static MaPrGetDeliveryReturnReceivingInfoCore instanse;
        public static MaPrGetDeliveryReturnReceivingInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetDeliveryReturnReceivingInfoCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrGetDeliveryReturnReceivingInfoResp>> GetList(MaPrGetDeliveryReturnReceivingInfoReq req)
        {
            // Used only if the call below throws: the assignment is then skipped, and
            // ResultException fills this empty-list model by reference before it is returned.
            var ret = new ReturnModel<List<MaPrGetDeliveryReturnReceivingInfoResp>> { Data = new List<MaPrGetDeliveryReturnReceivingInfoResp>() };

            try
            {
                // Only SheetNo is forwarded; request fields other than the tenant id are not read.
                ret = AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReturnReceivingInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
