/*
 * Sends a member points-payment request straight to the data layer chosen by MELROVANCustId and
 * returns that layer's result. It takes no lock and does no duplicate-upload check, unlike the
 * sheet uploads.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.VipIntegralPayDI;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.Insert
{
    public class MaPrVipIntegralPayCore : AccessTokenBaseBLL
    {
        private static MaPrVipIntegralPayCore instanse;
        public static MaPrVipIntegralPayCore Instance
        {
            get
            {
                if (instanse == null)
                    instanse = new MaPrVipIntegralPayCore();
                return instanse;
            }
        }

        public ReturnModel<string> VipIntegralPay(MaPrVipIntegralPayReq req)
        {
            // Used only when an exception occurs, so a failed call returns an empty-string Data
            // instead of null.
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            try
            {
                // Create picks the data-layer implementation from MELROVANCustId; its result is
                // returned unchanged.
                return AbsVipIntegralPayDI.Create(req.MELROVANCustId).InsertVipIntegralPay(req);
            }
            catch (Exception ex)
            {
                // DBHelper's ResultException writes the error into result. The empty-string
                // argument is passed as given.
                JalvaRen.Middleware.Common.Imp.Sys.DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
