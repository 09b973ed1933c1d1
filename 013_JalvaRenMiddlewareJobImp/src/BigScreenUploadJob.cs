/*
 * Runs the big-screen retail summary on a timer. The constructor picks the interval, Start creates
 * a System.Threading.Timer, and each tick invokes every action in the job's Acts list, which here
 * is only DataUploadByScreen. The interval starts at two hours, is replaced by the local product
 * config in interval mode, and then by the server's "ScreenSummary" job-time setting. In daily
 * mode a text file next to the executable holds the date of the last summary, so GetScreenConfig
 * and SaveScreenConfig together limit the summary to once per calendar day. Start, Stop and the
 * callback share _workJob.Timer and guard it with lock (this).
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Job.Interface;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace JalvaRen.Middleware.Job.Imp
{
    public class BigScreenUploadJob : IWorkJob
    {
        public BigScreenUploadJob()
        {
            // Default of 7,200,000 ms (2 × 60 × 60 × 1000), kept if neither the local config nor
            // the server supplies a value.
            int screenJobInterval = 2 * 60 * 60 * 1000;//2小时
            var model = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode== SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault();
            // The local value is taken only when it is zero or more and the product is in interval
            // mode; in daily mode the two-hour default stays and the per-day check in
            // GetScreenConfig decides whether a tick does real work.
            if (model != null && model.ScreenSummaryInterval >= 0 && model.SummaryJobType == SummaryJobType.IntervalJob)
            {
                screenJobInterval = model.ScreenSummaryInterval;
            }
            // The server setting is applied last and wins over both earlier values; on failure the
            // value passed in is kept. Example: local 600000 and server Interval "300000" give
            // 300000 ms.
            GetWorkInterval(ref screenJobInterval);
            // Tag is filled in later by Start, so the model is not complete until Start has run.
            _workJob = new WorkJobModel()
            {
                Name = "ScreenSummary",
                Acts = new List<Func<object, string>>() { DataUploadByScreen},
                WorkInterval = screenJobInterval,
            };

        }
        /// <summary>
        /// 获得作业时间间隔
        /// </summary>
        /// <param name="dataScreenSummaryInterval"></param>
        /// <returns></returns>
        private bool GetWorkInterval(ref int dataScreenSummaryInterval)
        {
            // Returns true when the server answered with code "0000", even if the reply had no
            // ScreenSummary entry. The ref value changes only when such an entry exists. Any
            // exception, including an Interval that Convert.ToInt32 cannot parse, is logged and
            // leaves the value as it was.
            bool result = false;
            try
            {
                var JobTimeInfos = BusinessFactory.CreateBusinessBoss().GetJobTimeInfo(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                if (JobTimeInfos.code == "0000")
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "大屏获得YS作业时间间隔参数", string.Format("dataScreenSummaryInterval={0}", dataScreenSummaryInterval));
                    // Only the first entry whose JobType is "ScreenSummary" is used.
                    var JobTimeModel = JobTimeInfos.data.Where(n => n.JobType == "ScreenSummary").FirstOrDefault();
                    if (JobTimeModel != null)
                    {
                        dataScreenSummaryInterval = Convert.ToInt32(JobTimeModel.Interval);
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "大屏获得YS作业时间间隔异常", ex);
            }
            return result;
        }
      

        #region IWorkJob
        private static BigScreenUploadJob _instance;
        public static BigScreenUploadJob Current
        {
            get
            {
                // Created lazily on first access; later calls return the same instance, whose
                // constructor has already fixed the interval.
                if (_instance == null)
                {
                    _instance = new BigScreenUploadJob();
                }
                return _instance;
            }
        }

        private WorkJobModel _workJob = new WorkJobModel();

        private bool _isStart = false;

        public bool IsStart()
        {
            return _isStart;
        }

        public bool Start()
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏汇总数据作业-Start", "Start");
            // The lock makes the check and set of _isStart one step with respect to Stop and the
            // callback, so a repeated Start only logs and creates no second timer.
            lock (this)
            {
                if (_isStart == false)
                {
                    var dataUpdateHelper = new DataUploadDebugHelper(null);
                    _workJob.Tag = dataUpdateHelper;
                    LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏数据汇总作业-Start", string.Format("定时器准备启动:Interval={0}", _workJob.WorkInterval));
                    // Due time 0 fires the first run at once on a thread-pool thread. The period
                    // given here matters only until the callback switches to one-shot scheduling.
                    _workJob.Timer = new System.Threading.Timer(TimerCallbackJob, _workJob, 0, _workJob.WorkInterval);
                    _isStart = true;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏数据汇总作业-Start", "定期时已经启动");
                }
            }
            return true;
        }

        private void TimerCallbackJob(object state)
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏演示作业-TimerCallbackJob", "Job开始");
            // state is the same _workJob passed to the Timer constructor, so Tag holds the
            // DataUploadDebugHelper made in Start.
            var workJobModel = state as WorkJobModel;
            var jobUpdateDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            if (workJobModel != null)
            {
                lock (this)
                {
                    // Stop sets Timer to null under the same lock, so a tick already queued when
                    // Stop ran exits here instead of running the job.
                    if (workJobModel.Timer == null)
                    {
                        return;
                    }
                    // Disables the timer for the length of the run so a slow run cannot overlap
                    // the next tick; it is rearmed only after all actions finish.
                    workJobModel.Timer.Change(Timeout.Infinite, 0);
                }
                //本次任务使用的新的输出信息存放对象
                jobUpdateDebugHelper.NewItemByFinish();
                jobUpdateDebugHelper.SetBeginDate();
                // Action return values are ignored. DataUploadByScreen catches its own exceptions,
                // so this loop reaches the rearm step.
                foreach (var act in workJobModel.Acts)
                {
                    act(workJobModel);
                }
                jobUpdateDebugHelper.SetEndDate();
                LogWriter.Current.WriteText(AllowLogType.Info, "大屏作业记录统计信息", jobUpdateDebugHelper.OuputMsg());
                //清空统计信息
                jobUpdateDebugHelper.Clear();

                lock (this)
                {
                    if (workJobModel.Timer != null)
                    {
                        // Rearms as a one-shot timer: the next run starts WorkInterval ms after
                        // this one ends, not on a fixed clock. With WorkInterval 0 the callback
                        // fires again right after each run.
                        workJobModel.Timer.Change(workJobModel.WorkInterval, 0);
                    }
                }
            }
            LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏演示作业-TimerCallbackJob", "Job结束");
        }

        public bool Stop()
        {
            lock (this)
            {
                if (_isStart)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏数据汇总作业-Stop", string.Format("定时器准备停止:Interval={0}", _workJob.WorkInterval));
                    if (_workJob.Timer != null)
                    {
                        // Disposing stops further ticks. Nulling Timer is what a running callback
                        // checks before rearming, so it does not call Change on a disposed timer.
                        _workJob.Timer.Dispose();
                        _workJob.Timer = null;
                    }
                    _isStart = false;

                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏数据汇总作业-Stop", "定期时尚未启动");
                }
            }
            return true;
        }

        public void Put<T>(T model)
        {
        }
        #endregion
        #region 作业

        /// <summary>
        /// Returns an empty string in every case and logs failures instead of throwing. The summary
        /// runs in interval mode, or in daily mode when the marker file shows no summary yet today.
        /// The marker is written only after RetailDataSummary returns, so a failed summary is
        /// retried on the next tick.
        /// </summary>
        private string DataUploadByScreen(object obj)
        {
            try
            {
                var model = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode== SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault();
                // A missing ScreenJob setting or the text "false" turns the job off for this tick
                // without touching the marker file.
                if (string.IsNullOrEmpty(model.ScreenJob) || model.ScreenJob == "false")
                {
                    return "";
                }
                LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏数据-DataUploadByScreen-JobData", "开始");
                DateTime dt;
                var isSummary = GetScreenConfig(null, out dt);
                LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏数据-DataUploadByScreen-JobData", string.Format("是否需要进行汇总,isSummary={0}", isSummary));
                // && binds tighter than ||, so this reads (model != null && interval mode) ||
                // isSummary.
                if (model != null && model.SummaryJobType == SummaryJobType.IntervalJob || isSummary == true)
                {
                    try
                    {
                        BusinessFactory.CreateBusinessVisualization().RetailDataSummary();
                        // Passing null makes SaveScreenConfig use the shared ScreenJobIni.txt, the
                        // same file GetScreenConfig read with null.
                        SaveScreenConfig(null);
                        LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏数据-DataUploadByScreen-JobData", "结束");
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteEx(AllowLogType.Error, "YS大屏数据-DataUploadByScreen-JobData", ex);
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "YS大屏数据-DataUploadByScreen-JobData", ex.Message + ex.StackTrace);
                return string.Empty;
            }
        }
        /// <summary>
        /// 读取大屏本地是否进行汇总配置文件
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool GetScreenConfig(DataPartModel model, out DateTime dt)
        {
            // Returns true when a summary is due: the marker file is missing, cannot be read or
            // parsed, or holds a date other than today. Example: the file holds yesterday's date
            // in yyyy-MM-dd form, so Convert.ToDateTime gives yesterday at 00:00. That differs
            // from today at 00:00, so the result is true; today's date gives false.
            bool isSummary = false;
            dt = DateTime.Now;
            try
            {
                var filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScreenJobIni.txt");
                // A model with a BOSSCustId gets its own marker file named with that id; with null
                // the shared file is used.
                if (model != null && model != null && model.BOSSCustId != null)
                {
                    filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("ScreenJobIni_{0}.txt", model.BOSSCustId));
                }
                //如果文件不存在，则进行汇总计算
                if (!File.Exists(filePath))
                {
                    isSummary = true;
                }
                else
                {
                    // FileShare.ReadWrite lets the file be read while another handle has it open
                    // for writing.
                    using (var fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader sr = new StreamReader(fileStream))
                        {
                            var dtInfo = sr.ReadToEnd();
                            dt = Convert.ToDateTime(dtInfo);
                            DateTime dtNow = DateTime.Now;
                            // The comparison is exact, so a stored time of day other than midnight
                            // makes the dates unequal and counts as due.
                            if (new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 0, 0, 0) != dt)
                            {
                                isSummary = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "大屏获取汇总配置信息异常", ex);
                // Errors count as due, so an unreadable marker leads to a summary on this tick.
                isSummary = true;
            }

            return isSummary;
        }
        /// <summary>
        /// 保存大屏本地进行汇总配置文件
        /// </summary>
        /// <param name="model"></param>
        private void SaveScreenConfig(DataPartModel model)
        {
            try
            {
                var filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScreenJobIni.txt");
                if (filePath != null && model != null && model != null && model.BOSSCustId != null)
                {
                    filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("ScreenJobIni_{0}.txt", model.BOSSCustId));
                }
                // OpenOrCreate creates the file on the first run. The date is written from
                // position 0 as ten characters in yyyy-MM-dd form, which GetScreenConfig parses
                // back to midnight of that day.
                using (var fileStream = File.Open(filePath, FileMode.OpenOrCreate))
                {
                    using (StreamWriter sw = new StreamWriter(fileStream))
                    {
                        //开始写入  
                        sw.Write(DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "大屏保存汇总配置信息", ex);
            }

        }
        #endregion
    }
}
