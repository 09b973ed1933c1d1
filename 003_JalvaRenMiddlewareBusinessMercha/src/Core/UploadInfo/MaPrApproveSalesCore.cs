/*
 * Approves a sales sheet through the sales data-access object created for the request's customer
 * id. Upload returns the data layer's ReturnModel on success, or a local model passed through
 * ResultException when the call throws.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{

    ///<summary>
    ///销售单表审核
    ///</summary>
    public class MaPrApproveSalesCore:AccessTokenBaseBLL
    {

        private static MaPrApproveSalesCore instanse;
        /// <summary>
        /// This instance is created lazily on first access and then shared.
        /// </summary>
        public static MaPrApproveSalesCore Instance
        {
            get { if (instanse == null) instanse = new MaPrApproveSalesCore(); return instanse; }
        }

        ///<summary>
        ///销售单表审核
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<string> Upload(MaPrApproveSalesReq req)
        {
            // The empty-string Data appears only on the exception path.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {

                return AbsSalesDI.Create(req.MELROVANCustId).ApproveSales(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                // Failure details are written into result in place before it is returned.
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
