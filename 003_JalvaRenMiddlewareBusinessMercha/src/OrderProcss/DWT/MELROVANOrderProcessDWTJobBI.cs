/*
 * Runs the order repair for each customer in the data part list. A null or empty list ends the run
 * at once, and entries with a blank BOSSCustId are skipped.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Core.insert;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MsSql.Factory;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.OrderProcss.DWT
{
    /// <summary>
    /// 产品编码为15时的订单处理端
    /// </summary>
   public class MELROVANOrderProcessDWTJobBI: AbsOrderProcessDWTJobBI
   {
        /// <summary>
        /// 开始处理客户订单
        /// </summary>
        public override void ToProcessOrder()
        {
            try
            {
                var calls = JalvaRen.Middleware.Data.MsSql.Factory.DataFactory.CreateDataPart().GetDataPartList();

                if (calls == null || calls.Count == 0) return;

                foreach (var call in calls)
                {
                    if (string.IsNullOrWhiteSpace(call.BOSSCustId)) continue;

                    MaPrInsertPosSaleReCore.Instance.RepairTheOrderThatAppFailedToCallXQDWT(call.BOSSCustId);//修复应用后台调用第三方订单失败的订单
                }               
            }
            catch (Exception ex)
            {
                // One exception stops the whole pass, so customers after the failing one are not
                // processed in this call; only the message and stack trace are logged.
                LogWriter.Current.WriteText(AllowLogType.Pda, "MELROVANOrderProcessDWTJobBI", "MELROVANOrderProcessDWTJobBI：" + ex.Message + ex.StackTrace);
            }
        }
    }
}
