/*
 * Approves a delivery return sheet by sending the operator id and sheet number to the delivery
 * data-access object for the request's customer. On success the data layer's ReturnModel goes
 * straight back to the caller, and a thrown exception is turned into a result by ResultException.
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
    ///配送退货单审核
    ///</summary>
    public class MaPrApproveDeliveryReturnCore:AccessTokenBaseBLL
    {
        private static MaPrApproveDeliveryReturnCore instanse;
        /// <summary>
        /// One shared instance is built on the first read of this property.
        /// </summary>
        public static MaPrApproveDeliveryReturnCore Instance
        {
            get { if (instanse == null) instanse = new MaPrApproveDeliveryReturnCore(); return instanse; }
        }

        ///<summary>
        ///配送退货单审核
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<string> Upload(MaPrApproveDeliveryReturnReq req)
        {
            // This fallback model only matters when ApproveDeliveryReturn throws.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {
                return AbsDeliveryDI.Create(req.MELROVANCustId).ApproveDeliveryReturn(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                // The class and method names passed here identify where the failure occurred.
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
