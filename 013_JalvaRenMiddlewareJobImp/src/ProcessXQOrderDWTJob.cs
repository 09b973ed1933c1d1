/*
 * Runs an order-repair pass on a timer: Current lazily creates one shared instance, Start creates
 * the timer, and each tick calls AbsOrderProcessDWTJobBI.Create().ToProcessOrder() and logs the
 * start and any failure.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Business.MerchantAssistant.OrderProcss.DWT;
using System;
using System.Threading;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// 修复app调用享钱付款成功，但是没有写到线下erp的单 DWT
    /// </summary>
   public class ProcessXQOrderDWTJob
    {
        private static ProcessXQOrderDWTJob _instance;
        Timer _timer;

        public static ProcessXQOrderDWTJob Current
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ProcessXQOrderDWTJob();
                }

                return _instance;
            }
        }

        public void Start()
        {
            // Due time 0 starts the first pass at once; if it fires before _timer is assigned, the
            // null check skips that tick.
            _timer = new Timer(TimerCallbackJob, null, 0, _syncInterval);
        }

        private void TimerCallbackJob(object state)
        {
            var timer = _timer;
            if (timer != null)
            {
                // Stops the timer while the pass runs, so the next pass is timed from the end of
                // this one.
                timer.Change(Timeout.Infinite, 0);
                OrderProcess();
                timer.Change(_syncInterval, 0);
            }
        }

        private void OrderProcess()
        {
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "ProcessXQOrderDWTJob OrderProcess", "修复app调用享钱付款成功，作业开始：");

                AbsOrderProcessDWTJobBI.Create().ToProcessOrder();

            }
            catch (Exception ex)
            {
                // Catching here lets the callback reach the rearm line, so one failed pass does
                // not stop later runs.
                LogWriter.Current.WriteEx(AllowLogType.Error, "修复app调用享钱付款成功，但是没有写到线下erp的单 异常：", ex);

            }
        }

        /// <summary>
        /// Milliseconds from the ProcessXQOrderJob setting, default 7200000 (two hours); a
        /// non-numeric value throws when the instance is first created.
        /// </summary>
        private int _syncInterval = Convert.ToInt32(AppConfig.GetValueFromAppConfigXml("ProcessXQOrderJob") ?? "7200000");
    }
}
