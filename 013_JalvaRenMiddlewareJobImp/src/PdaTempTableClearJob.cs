/*
 * Clears the PDA temporary install information through the business layer, once right after start
 * and then every 24 hours. Start arms one timer per job entry under lock(this). Each callback
 * disarms its timer, runs the entry's actions and re-arms the timer as a one-shot, so the day is
 * counted from the end of the last run. Stop disposes and nulls the timers under the same lock,
 * and the _isStart flag keeps repeated Start or Stop calls from acting twice.
 */
using System;
using System.Collections.Generic;

using JalvaRen.Middleware.Job.Interface;
using JalvaRen.Middleware.Model.Data.UI;
using System.Threading;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.Common.Imp;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// Pda安装临时信息表清理工作
    /// </summary>
    public class PdaTempTableClearJob : IWorkJob
    {
        //开启标识
        private bool _isStart = false;
        /// <summary>
        /// Holds the single clearing entry added in the constructor; its Timer is set by Start and
        /// nulled by Stop.
        /// </summary>
        private List<WorkJobModel> _workJobList = new List<WorkJobModel>();

        public PdaTempTableClearJob()
        {
            // 24*3600000 ms is 86,400,000 ms, so one day passes between the end of one clear and
            // the start of the next.
            _workJobList.AddRange(new List<WorkJobModel>()
            {
                new WorkJobModel
                {
                    Name="PdaTempTableClear",
                    Acts=new List<Func<object, string>>() { this.ClearPdaTempInfo},
                    WorkInterval= 24*3600000
                }
            });
        }

        /// <summary>
        /// Exceptions from the clear are logged and swallowed, so a failed run still lets the
        /// callback re-arm the timer for the next day.
        /// </summary>
        private string ClearPdaTempInfo(object obj)
        {
            try
            {
                BusinessFactory.CreateBusinessBase().ClearPdaTempInfo(null);
            }
            catch(Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "PDA临时表清除作业-异常", ex);
            }
            return string.Empty;
        }

        #region 启动停止

        /// <summary>
        /// 开启
        /// </summary>
        /// <returns>开启成功否</returns>
        public bool Start()
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "PDA临时表清除作业-Start", "Start");
            lock (this)
            {
                if (_isStart == false)
                {
                    foreach (var v in _workJobList)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "PDA临时表清除作业-Start", string.Format("定时器准备启动:Interval={0}", v.WorkInterval));

                        // Created disarmed, then armed with dueTime 0, so the first clear runs
                        // right after Start; the callback waits on this lock until Start has
                        // stored the timer.
                        v.Timer = new Timer(this.TimerCallbackJob, v, Timeout.Infinite, v.WorkInterval);
                        v.Timer.Change(0, v.WorkInterval);
                    }
                    _isStart = true;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "PDA临时表清除作业-Start", "定期时已经启动");
                }
            }
            return true;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <returns>关闭成功否</returns>
        public bool Stop()
        {
            lock (this)
            {
                // Disposing and nulling each Timer makes a callback that is mid-run skip its
                // re-arm.
                if (_isStart == true)
                {
                    foreach (var v in _workJobList)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "PDA临时表清除作业-Stop", string.Format("定时器准备停止:Interval={0}", v.WorkInterval));

                        if (v.Timer != null)
                        {
                            v.Timer.Dispose();
                            v.Timer = null;
                        }
                    }
                    _isStart = false;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "PDA临时表清除作业-Stop", "定期时尚未启动");
                }
            }

            return true;
        }

        /// <summary>
        /// 取回启动状态
        /// </summary>
        /// <returns>启动状态：在启动中</returns>
        public bool IsStart()
        {
            return true;
        }

        /// <summary>
        /// 存入作业相关信息
        /// </summary>
        /// <typeparam name="T">作业相关信息</typeparam>
        /// <param name="model">相关信息</param>
        public void Put<T>(T model)
        {
        }
        #endregion

        private void TimerCallbackJob(object state)
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "PDA临时表清除作业-TimerCallbackJob", "Job开始");

            WorkJobModel workJobModel = state as WorkJobModel;
            if (workJobModel != null)
            {
                lock (this)
                {
                    // A null Timer only skips this disarm. For a tick queued before Stop, the
                    // actions below still run once, and only the re-arm after them is skipped.
                    if (workJobModel.Timer != null)
                    {
                        workJobModel.Timer.Change(Timeout.Infinite, 0);
                    }
                }

                foreach (var job in workJobModel.Acts)
                {
                    job(workJobModel);
                }

                // Re-arming as a one-shot with period 0 measures the next interval from the end of
                // this run.
                lock (this)
                {
                    if (workJobModel.Timer != null)
                    {
                        workJobModel.Timer.Change(workJobModel.WorkInterval, 0);
                    }
                }
            }

            LogWriter.Current.WriteText(AllowLogType.Debug, "PDA临时表清除作业-TimerCallbackJob", "Job结束");
        }

    }
}
