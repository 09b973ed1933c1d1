/*
 * Approves a delivery return receiving sheet through the delivery data-access object for the
 * request's customer id. Unlike its sibling classes, Upload stores the data layer's result in a
 * local and returns it after the try block. The caller sees the same outcome either way: the data
 * result on success, or a ResultException-filled model on failure.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    ///<summary>
    ///送退货单表审核
    ///</summary>
    public class MaPrApproveDeliveryReturnReceivingCore: AccessTokenBaseBLL
    {
        private static MaPrApproveDeliveryReturnReceivingCore instanse;
        /// <summary>
        /// The instance is created lazily and the same object is returned on every later read.
        /// </summary>
        public static MaPrApproveDeliveryReturnReceivingCore Instance
        {
            get { if (instanse == null) instanse = new MaPrApproveDeliveryReturnReceivingCore(); return instanse; }
        }

        ///<summary>
        ///送退货单表审核
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<string> Upload(MaPrApproveDeliveryReturnReceivingReq req)
        {
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {
                // The returned model replaces the pre-built one, so its Data, and not the empty
                // string, is what a successful call hands back.
                result = AbsDeliveryDI.Create(req.MELROVANCustId).ApproveDeliveryReturnReceiving(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                // When the call throws, result still holds the empty-string model, and
                // ResultException fills it by ref.
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;
            }
            return result;
        }
    }
}
