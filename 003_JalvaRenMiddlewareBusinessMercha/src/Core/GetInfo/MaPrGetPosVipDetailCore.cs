/*
 * Fetches one member record by VipNo from the data layer chosen by MELROVANCustId and returns that
 * layer's model unchanged. Any exception is caught and turned into the returned model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.VipInfoDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// Reads one member's details by VipNo through the data layer chosen by MELROVANCustId.
    /// </summary>
    public class MaPrGetPosVipDetailCore : AccessTokenBaseBLL
    {
        static MaPrGetPosVipDetailCore instanse;
        /// <summary>
        /// Lazily built on first access, then the same object is returned every time.
        /// </summary>
        public static MaPrGetPosVipDetailCore Instance { get { if (instanse == null) instanse = new MaPrGetPosVipDetailCore(); return MaPrGetPosVipDetailCore.instanse; } }
        /// <summary>
        /// 读取会员资料
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrGetPosVipDetailResp> GetList(MaPrGetPosVipDetailReq req)
        {
            // The preset Data object is what the catch path works with, because the data call
            // never assigned r.
            ReturnModel<MaPrGetPosVipDetailResp> r = new ReturnModel<MaPrGetPosVipDetailResp>() { Data = new MaPrGetPosVipDetailResp() };
            try
            {
                // GetPosVipDetail takes this array by ref, so it needs a variable rather than a
                // literal; two slots are allocated for it.
                object[] outParams = new object[2];
                // The assignment and return happen in one step, so the reply is exactly the data
                // layer's model, including its status.
                return r = AbsVipInfoDI.Create(req.MELROVANCustId).GetPosVipDetail(req.VipNo, ref outParams);
            }
            catch (Exception ex)
            {
                // r is passed by ref so ResultException can change it using ex and the class and
                // method names. The caller gets a model, not an exception.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
