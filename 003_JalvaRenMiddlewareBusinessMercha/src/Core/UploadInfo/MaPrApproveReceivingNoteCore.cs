/*
 * Approves a receiving note by calling ApproveReceivingNote on the receiving data-access object
 * for the request's customer id. Success returns that object's ReturnModel, and an exception
 * returns a local model filled by ResultException.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    ///<summary>
    ///收货单审核
    ///</summary>
    public class MaPrApproveReceivingNoteCore:AccessTokenBaseBLL
    {
        private static MaPrApproveReceivingNoteCore instanse;
        /// <summary>
        /// The first access lazily builds the shared instance.
        /// </summary>
        public static MaPrApproveReceivingNoteCore Instance
        {
            get { if (instanse == null) instanse = new MaPrApproveReceivingNoteCore(); return instanse; }
        }

        ///<summary>
        ///收货单审核
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<string> Upload(MaPrApproveReceivingNoteReq req)
        {
            // This model is only returned if the receiving call throws.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {
                return AbsReceivingDI.Create(req.MELROVANCustId).ApproveReceivingNote(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                // ResultException writes into result by ref, tagging it with this class and method
                // name.
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
