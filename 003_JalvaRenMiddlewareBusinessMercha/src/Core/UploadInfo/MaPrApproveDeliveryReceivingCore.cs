/*
 * Approves a delivery receiving sheet through the delivery data-access object created for the
 * request's customer id. Upload returns that object's ReturnModel on success, or a locally built
 * model passed through ResultException when the call throws.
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
    ///配送收货单审核
    ///</summary>
    public class MaPrApproveDeliveryReceivingCore: AccessTokenBaseBLL
    {
        private static MaPrApproveDeliveryReceivingCore instanse;
        /// <summary>
        /// The single instance is created lazily on first access and shared by all callers
        /// afterward.
        /// </summary>
        public static MaPrApproveDeliveryReceivingCore Instance
        {
            get { if (instanse == null) instanse = new MaPrApproveDeliveryReceivingCore(); return instanse; }
        }


        ///<summary>
        ///配送收货单审核
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<string> Upload(MaPrApproveDeliveryReceivingReq req)
        {
            // When ApproveDeliveryReceiving throws, only this empty-string model is returned.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {
                return AbsDeliveryDI.Create(req.MELROVANCustId).ApproveDeliveryReceiving(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                // The model is passed by ref, so ResultException writes the failure details into
                // it in place.
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
