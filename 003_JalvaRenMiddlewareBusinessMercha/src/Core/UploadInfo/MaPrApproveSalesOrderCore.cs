/*
 * Approves a sales order by calling ApproveSalesOrder on the sales data-access object for the
 * request's customer id. It returns that model directly, or on an exception a pre-made model
 * completed by ResultException.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using System;


namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    ///<summary>
    ///销售订单表审核
    ///</summary>
    public class MaPrApproveSalesOrderCore: AccessTokenBaseBLL
    {

        private static MaPrApproveSalesOrderCore instanse;
        /// <summary>
        /// The first access creates the single instance, and later accesses return it unchanged.
        /// </summary>
        public static MaPrApproveSalesOrderCore Instance
        {
            get { if (instanse == null) instanse = new MaPrApproveSalesOrderCore(); return instanse; }
        }


        ///<summary>
        ///销售订单表审核
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<string> Upload(MaPrApproveSalesOrderReq req)
        {
            // This model is returned only when ApproveSalesOrder throws.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {

                return AbsSalesDI.Create(req.MELROVANCustId).ApproveSalesOrder(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                // ResultException fills the model by ref and records the class and method names.
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
