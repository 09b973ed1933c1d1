/*
 * Registers a device by IMEI with the cashier data layer and returns the string it gives back. The
 * reply's last chained value is 1 when that string has visible characters and 0 otherwise.
 * Exceptions become the returned model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.CashierDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using System;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrRegeditCashCore : AccessTokenBaseBLL
    {
        static MaPrRegeditCashCore instanse;
        /// <summary>
        /// Created on first access, then reused.
        /// </summary>
        public static MaPrRegeditCashCore Instance { get { if (instanse == null) instanse = new MaPrRegeditCashCore(); return MaPrRegeditCashCore.instanse; } }
        /// <summary>
        /// 登记收银机返回柜号或台号
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> RegeditCash(MaPrRegeditCashReq req)
        {
            // Data starts as an empty string, so the catch path never returns a null payload.
            ReturnModel<string> r = new ReturnModel<string>() { Data = "" };
            try
            {
                // Only req.IMEI is sent; the data layer is chosen by MELROVANCustId.
                string str = AbsCashierDI.Create(req.MELROVANCustId).RegeditCash(req.IMEI);
                // Null, empty and whitespace-only strings all count as blank. For example, "  "
                // takes the else branch and returns "" with 0, while any other text is returned as
                // it is with 1. Both branches pass the class and method names to SuccessResult4.
                if (!string.IsNullOrWhiteSpace(str))
                    return r.SuccessResult1().SuccessResult2(str).SuccessResult3("").SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(null).SuccessResult6(1);
                else
                    return r.SuccessResult1().SuccessResult2("").SuccessResult3("").SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(null).SuccessResult6(0);

            }
            catch (Exception ex)
            {
                // A failure from RegeditCash is reported through r, changed by ref, rather than
                // thrown.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
