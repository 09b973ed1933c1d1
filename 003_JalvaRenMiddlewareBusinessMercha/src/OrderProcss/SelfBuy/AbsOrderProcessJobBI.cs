/*
 * Selects an order-processing job by the configured product code and runs it. Create returns a
 * MELROVANOrderProcessJobBI, whose ToProcessOrder does nothing, when the code is "15", and a
 * DefaultOrderProcessJobBI otherwise. The default job resubmits failed orders through
 * SsPrInsertPosSaleReRemote.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using System;
using System.ComponentModel;

namespace JalvaRen.Middleware.Business.MerchantAssistant.OrderProcss.SelfBuy
{
    public class AbsOrderProcessJobBI
    {
        public static AbsOrderProcessJobBI Create()
        {
            AbsOrderProcessJobBI absOrderProcessJobBI = null;
            // The configuration is read without null checks, so a missing level makes Create throw
            // rather than fall back to the default job.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                absOrderProcessJobBI = new MELROVANOrderProcessJobBI();
            }
            else //默认实现
            {
                absOrderProcessJobBI = new DefaultOrderProcessJobBI();
            }
            return absOrderProcessJobBI;
        }
        /// <summary>
        /// Does nothing by default, so a subclass that does not override it does nothing when run.
        /// </summary>
        public virtual void ToProcessOrder() { }
    }


    public class DefaultOrderProcessJobBI : AbsOrderProcessJobBI
    {
        public override void ToProcessOrder()
        {
            try
            {
                var clientCode = SystemSetConfigHelper.Current?.SystemSetModel?.ShopInfo?.ClientInfoSet?.ClientCode;
                var shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                // clientCode is passed both as text and parsed to int. If it is null or not
                // numeric, int.Parse throws, the catch below logs it, and no orders are
                // resubmitted on that run.
                new SsPrInsertPosSaleReRemote().RepairTheOrderThatAppFailedToCallXQ(clientCode, int.Parse(clientCode));//把下单不成功的订单重新提交
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, $"{nameof(DefaultOrderProcessJobBI)}", $"{nameof(DefaultOrderProcessJobBI)}：" + ex.Message + ex.StackTrace);
            }
        }
    }

    public class MELROVANOrderProcessJobBI : AbsOrderProcessJobBI
    {
        public override void ToProcessOrder()
        {
            
        }
    }
}
