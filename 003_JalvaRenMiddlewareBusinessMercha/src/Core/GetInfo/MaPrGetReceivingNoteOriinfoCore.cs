/*
 * Returns the original item lines of one receiving note, looked up by req.SheetNo. GetList obtains
 * the data-access object from AbsReceivingDI.Create for req.MELROVANCustId and passes the typed
 * model from GetReceivingNoteOriInfo straight back. When anything throws, ResultException writes
 * the error into a model that was pre-filled with an empty list, and that model is returned.
 */
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using Sys = JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetReceivingNoteOriinfoCore
    {
        private static MaPrGetReceivingNoteOriinfoCore instanse;
        public static MaPrGetReceivingNoteOriinfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetReceivingNoteOriinfoCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得收货单原始商品信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetReceivingNoteOriinfoResp>> GetList(MaPrGetReceivingNoteOriinfoReq req)
        {
            // Used only on the failure path; the success path returns the data layer's own model.
            var r = new ReturnModel<List<MaPrGetReceivingNoteOriinfoResp>> { Data = new List<MaPrGetReceivingNoteOriinfoResp>() };

            try
            {
                return r = AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingNoteOriInfo(req.SheetNo);

            }
            catch (System.Exception ex)
            {
                // r goes by reference so ResultException can change the returned model; reflection
                // supplies "GetList" as the method name.
                Sys.DBHelper.Instance.ResultException(ref r, string.Empty, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
