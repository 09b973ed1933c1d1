/*
 * Fetches the item lines of one receiving note, looked up by sheet number. GetList gets a
 * data-access object from AbsReceivingDI.Create for req.MELROVANCustId, calls GetReceivingNoteInfo
 * with req.SheetNo and returns that typed model unchanged. Any exception in the chain, a null req
 * included, is caught and written by ResultException into a fallback model, which is returned in
 * place of data.
 */
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Sys = JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetReceivingNoteInfoCore
    {

        /// <summary>
        /// Null until Instance is first read; from then on it holds the object that Instance
        /// returns.
        /// </summary>
        private static MaPrGetReceivingNoteInfoCore instanse;
        public static MaPrGetReceivingNoteInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetReceivingNoteInfoCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获得收货单商品信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetReceivingNoteInfoResp>> GetList(MaPrGetReceivingNoteInfoReq req)
        {
            // Fallback with an empty list, returned only if the lookup throws.
            var r = new ReturnModel<List<MaPrGetReceivingNoteInfoResp>> { Data = new List<MaPrGetReceivingNoteInfoResp>() };

            try
            {
                return r = AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingNoteInfo(req.SheetNo);

            }
            catch (System.Exception ex)
            {
                Sys.DBHelper.Instance.ResultException(ref r, string.Empty, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
