/*
 * Runs the self-buy order-repair pass, AbsOrderProcessJobBI.Create().ToProcessOrder(), on a timer,
 * with a lazily created shared instance from Current and logging of each start and failure.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Business.MerchantAssistant.OrderProcss.SelfBuy;
using System;
using System.Threading;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// 修复app调用享钱付款成功，但是没有写到线下erp的单
    /// </summary>
    public class ProcessXQOrderJob
    {
        private static ProcessXQOrderJob _instance;
        Timer _timer;

        public static ProcessXQOrderJob Current
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ProcessXQOrderJob();
                }

                return _instance;
            }
        }

        public void Start()
        {
            // The constructor's period only matters until the first callback runs; after that,
            // each pass rearms the timer itself.
            _timer = new Timer(TimerCallbackJob, null, 0, _syncInterval);
        }

        private void TimerCallbackJob(object state)
        {
            var timer = _timer;
            if (timer != null)
            {
                // Disables further ticks during the pass; without it a pass longer than the
                // interval could start a second one alongside it.
                timer.Change(Timeout.Infinite, 0);
                OrderProcess();
                // Period 0 makes this a one-shot, so the next pass starts _syncInterval after this
                // one ends.
                timer.Change(_syncInterval, 0);
            }
        }

        private void OrderProcess()
        {
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "ProcessXQOrderJob OrderProcess", "修复app调用享钱付款成功，作业开始：");

                AbsOrderProcessJobBI.Create().ToProcessOrder();

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "修复app调用享钱付款成功，但是没有写到线下erp的单 异常：", ex);

            }
        }

        /// <summary>
        /// Read under the same ProcessXQOrderJob key as the DWT job, so both share one interval;
        /// default 7200000 ms is two hours.
        /// </summary>
        private int _syncInterval = Convert.ToInt32(AppConfig.GetValueFromAppConfigXml("ProcessXQOrderJob") ?? "7200000");
    }
}
