/*
 * Singleton that hands stocktaking requests to BusinessCallBackDI, naming each call after the
 * current method. It receives back an object of the request type, then copies the customer and
 * branch identifiers from the incoming request onto it.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using System.Reflection;
using JalvaRen.Middleware.Business.MerchantAssistant.BranchArea;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;

namespace JalvaRen.Middleware.Business.MerchantAssistant.BusinessCallBack
{
    public class StocktakingCallBack
    {
        #region 单例

        private static StocktakingCallBack instanse;
        public static StocktakingCallBack Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new StocktakingCallBack();
                }
                return instanse;
            }
        }

        #endregion

        public MaPrInsertStocktakingReq InsertStocktaking3(MaPrInsertStocktakingReq req)
        {

            // GetCurrentMethod().Name yields "InsertStocktaking3", so renaming this method changes
            // the name passed to BusinessCallBackDI.
            var result = new BusinessCallBackDI(MethodInfo.GetCurrentMethod().Name).
                GetBossData4<MaPrInsertStocktakingReq, MaPrInsertStocktakingReq>(req, req.MELROVANCustId, req.MELROVANBranchNo);

            // Restores the caller's identifiers on the returned object, whatever the callback
            // supplied; a null result throws here.
            result.MELROVANCustId = req.MELROVANCustId;
            result.MELROVANBranchNo = req.MELROVANBranchNo;
            return result;
        }

        public MaPrInsertFastStocktakingReq InsertFastStocktaking3(MaPrInsertFastStocktakingReq req)
        {
            // Passes "InsertFastStocktaking3" as the name, following the same pattern as the
            // method above.
            var result = new BusinessCallBackDI(MethodInfo.GetCurrentMethod().Name).
                GetBossData4<MaPrInsertFastStocktakingReq, MaPrInsertFastStocktakingReq>(req, req.MELROVANCustId, req.MELROVANBranchNo);

            result.MELROVANCustId = req.MELROVANCustId;
            result.MELROVANBranchNo = req.MELROVANBranchNo;
            return result;
        }

    }
}
