/*
 * A scheduled order-repair job reads the client code from the system configuration and hands it to
 * MaPrInsertPosSaleReCore to resubmit failed orders. Any exception is logged with its stack trace
 * rather than allowed to escape the job.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Core.insert;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using System;
using System.ComponentModel;

namespace JalvaRen.Middleware.Business.MerchantAssistant.OrderProcss.DWT
{
    public class DefaultOrderProcessDWTJobBI : AbsOrderProcessDWTJobBI
    {
        public override void ToProcessOrder()
        {
            try
            {
                // If any configuration level is missing, the null-conditional chain yields null
                // instead of throwing, and that null is passed on unchanged.
                var clientCode = SystemSetConfigHelper.Current?.SystemSetModel?.ShopInfo?.ClientInfoSet?.ClientCode;
                MaPrInsertPosSaleReCore.Instance.RepairTheOrderThatAppFailedToCallXQDWT(clientCode);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, $"{nameof(DefaultOrderProcessDWTJobBI)}", $"{nameof(DefaultOrderProcessDWTJobBI)}：" + ex.Message + ex.StackTrace);
            }
        }
    }
}
