/*
 * Approves one delivery sheet by passing the operator id and sheet number to the delivery
 * data-access object that AbsDeliveryDI.Create returns for the request's customer id. Callers
 * reach the class through Instance and call Upload. Upload returns the data layer's own
 * ReturnModel. If that call throws, it instead returns a pre-made model that the inherited
 * ResultException fills in.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
using JalvaRen.Middleware.Data.MerchantAssistant.RequestDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using System;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using JalvaRen.Middleware.Common.Imp.Sys;
using Newtonsoft.Json;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Data.MerchantAssistant.PriceadjustmentDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    ///<summary>
    ///送货单表审核
    ///</summary>
    public class MaPrApproveDeliveryCore : AccessTokenBaseBLL
    {
        private static MaPrApproveDeliveryCore instanse;
        /// <summary>
        /// The first read creates the instance, and every later read returns that same object.
        /// </summary>
        public static MaPrApproveDeliveryCore Instance
        {
            get { if (instanse == null) instanse = new MaPrApproveDeliveryCore(); return instanse; }
        }

        ///<summary>
        ///送货单表审核
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<string> Upload(MaPrApproveDeliveryReq req)
        {
            // This model is used only on the exception path, because a successful call returns the
            // data layer's ReturnModel as it is.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {
                return AbsDeliveryDI.Create(req.MELROVANCustId).ApproveDelivery(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                // ResultException receives result by ref along with the class and method names, so
                // the error response is written into the pre-made model before it is returned.
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
