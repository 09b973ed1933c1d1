/*
 * Runs two repeating jobs that each read batches of local records through the transport layer and
 * send them to a remote service, each job on its own System.Threading.Timer. The constructor takes
 * the gap between runs from app settings and lets the remote job-time settings override it. It
 * binds the "bill" job to five upload acts run in order and the "bill0" job to one. Start runs the
 * data-upload script and arms both timers; each tick parks its own timer, runs the job's acts,
 * logs the statistics kept in the job's Tag and re-arms the timer. Stop disposes the timers and
 * nulls them so that a tick already running does not re-arm. Start, Stop and the callback make
 * their timer changes under lock(this), but the two jobs can run their acts at the same time on
 * separate thread-pool threads.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using JalvaRen.Middleware.Job.Interface;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System.Configuration;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// 数据上传工作作业
    /// </summary>
    public class YZBDataUploadWorkJob : IWorkJob
    {
        /// <summary>
        /// Set to true only after every job's timer has been created, and set back to false after
        /// all of them are disposed. Start and Stop change it under lock(this), so a repeated Start
        /// or Stop only logs. IsStart reads it without the lock.
        /// </summary>
        private bool _isStart = false;

        /// <summary>
        /// 作业列表
        /// </summary>
        private List<WorkJobModel> _workJobList = new List<WorkJobModel>();

        /// <summary>
        /// 读取行数
        /// </summary>
        private int _countRowVersion = -1;

        /// <summary>
        /// Holds the remote "foodbill" mark as read by DataUploadByBill and is overwritten at the
        /// end of each of its runs. It is "" when the lookup gave no mark or threw before giving
        /// one.
        /// </summary>
        string foodBillTimestamp = string.Empty;

        /// <summary>
        /// Builds the two jobs once. Timers are created only in Start, so constructing the object
        /// starts no uploads, but GetWorkInterval does call the business layer's GetJobTimeInfo
        /// here.
        /// </summary>
        public YZBDataUploadWorkJob()
        {
            // A missing key reads as null, which Convert.ToInt32 turns into 0; a non-numeric value
            // throws FormatException out of the constructor. The values end up as Timer due times
            // and periods, so they are milliseconds.
            int billInterval = Convert.ToInt32(ConfigurationManager.AppSettings["NormalWorkInterval"]);
            int bill0Interval = Convert.ToInt32(ConfigurationManager.AppSettings["Bill0WorkInterval"]);

            // The configured values are only the fallback. GetWorkInterval overwrites one of them
            // only when the remote answer has code "0000" and a row of that job type.
            GetWorkInterval(ref billInterval,ref bill0Interval);

            // Order matters: the "bill" job runs vipinfo, tableinfo, inoutflow, foodstock and then
            // the bill group one after another on the same thread. Each act wraps its remote calls
            // in its own try/catch, so a failure there does not stop the acts after it. The string
            // each act returns is not used by the callback.
            _workJobList.AddRange(new List<WorkJobModel>
            {
                new WorkJobModel() { Name="bill",  Acts  = new List<Func<object, string>>{ DataUploadByVipInfo, DataUploadByTableInfo, DataUploadByInOutFlow, DataUploadByFoodStock, DataUploadByBill },WorkInterval = billInterval},

                new WorkJobModel(){ Name="bill0", Acts = new List<Func<object, string>>{ DataUploadBybill0 }, WorkInterval = bill0Interval}
                
            });
        }

        #region IWorkJob 成员

        /// <summary>
        /// Can be called again while the jobs are running. InitScript runs on every call, before
        /// the lock, but timers are created only when _isStart is false. Start returns true even
        /// when the script fails.
        /// </summary>
        public bool Start()
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Start", "Start");
            InitScript();

            // This lock is shared with Stop and with both callbacks. A first tick that fires
            // during the loop blocks on it until Start has armed every timer.
            lock (this)
            {

                if (!_isStart)
                {
                    foreach (var j in _workJobList)
                    {

                        // Each job gets a fresh DataUploadDebugHelper on every Start, so
                        // statistics from before a Stop are not carried over. The callback and the
                        // acts reach the helper through the job's Tag.
                        var debugItem = new DataUploadDebugHelper(null);

                        j.Tag = debugItem;

                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Start", string.Format("定时器准备启动:Interval={0}",j.WorkInterval));
                        // The timer is created idle and then given due time 0, so the first run
                        // starts right away on a thread-pool thread.
                        // The period passed here is replaced by Change(Timeout.Infinite, 0) as
                        // soon as the callback runs, so WorkInterval ends up as the gap between
                        // the end of one run and the start of the next, not a fixed rate.
                        j.Timer = new Timer(TimerCallbackJob, j, Timeout.Infinite, j.WorkInterval);
                        j.Timer.Change(0, j.WorkInterval);
                    }
                    // Set only after both timers are armed. Because the due time is 0, the first
                    // ticks may already be waiting on the lock at this point.
                    _isStart = true;
                }
                else
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Start", "定期时已经启动");
            }
            return true;
        }

        /// <summary>
        /// Disposing a timer does not wait for a callback that is already running. That callback
        /// finds Timer null at its re-arm step and ends without scheduling another run. Stop
        /// returns true either way.
        /// </summary>
        public bool Stop()
        {
            lock (this)
            {
                if (_isStart)
                {
                    foreach (var j in _workJobList)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Stop", string.Format("定时器准备停止:Interval={0}", j.WorkInterval));
                        if (j.Timer != null)
                        {
                            j.Timer.Dispose();
                            // Nulling the timer under the lock is the signal that TimerCallbackJob
                            // checks, both on entry and before re-arming.
                            j.Timer = null;
                        }
                    }
                    _isStart = false;
                }
                else
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Stop", "定期时尚未启动");
            }
            return true;
        }

        public void Put<T>(T model)
        {
        }

        public bool IsStart()
        {
            return _isStart;
        }

        #endregion


        /// <summary>
        /// 从boss获得作业启动时间
        /// </summary>
        /// <returns></returns>
        private bool GetWorkInterval(ref int billInterval, ref int bill0interval)
        {
            // Returns true only when the remote call answered "0000"; any exception is logged and
            // returns false. If one Interval cannot be converted, Convert.ToInt32 throws partway
            // through, so billInterval may already be replaced while bill0interval keeps its
            // configured value.
            bool result = false;
            try
            {
                var kmr = BusinessFactory.CreateBusinessBoss().GetJobTimeInfo(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                if (kmr.code == "0000")
                {
                    // Logs the values still as read from configuration, before the remote rows
                    // below replace them.
                    LogWriter.Current.WriteText(AllowLogType.Debug, "获得作业时间间隔参数", string.Format("billInterval={0},bill0interval={1}",billInterval,bill0interval));
                    // Only the first row of each job type is used, and later rows with the same
                    // JobType are ignored. If kmr.data is null, Where throws
                    // ArgumentNullException, which lands in the catch below.
                    var job = kmr.data.Where(n => n.JobType == "bill").FirstOrDefault();
                    if (job != null)
                        billInterval = Convert.ToInt32(job.Interval);

                    var job0 = kmr.data.Where(n => n.JobType == "bill0").FirstOrDefault();
                    if (job0 != null)
                        bill0interval = Convert.ToInt32(job0.Interval);

                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "获得作业时间间隔异常", ex);
            }
            return result;
        }


        /// <summary>
        /// One call is one run of a job: the job's acts execute in list order, then the timer is
        /// re-armed for a single tick WorkInterval later. With WorkInterval 60000 and a run that
        /// takes 20000 ms, runs start 80000 ms apart. An interval of 0 makes the next run start as
        /// soon as this one ends.
        /// </summary>
        private void TimerCallbackJob(object state)
        {
            var job = state as WorkJobModel;
            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-TimerCallbackJob", job.Name+"Job开始");
            var debugHelper = job.Tag as DataUploadDebugHelper;
            if (job != null)
            {
                //把定时器停止了
                lock (this)
                {
                    // Timer is null once Stop has run, so a tick that was already queued when the
                    // timer was disposed exits here without uploading.
                    if (job.Timer == null)
                    {
                        return;
                    }
                    job.Timer.Change(Timeout.Infinite, 0);
                }

                // The timer is first parked with Change(Timeout.Infinite, 0), so a slow upload
                // cannot overlap the next tick. Because the period is 0 the timer fires
                // once only, and it keeps running only because the job re-arms it at the end.
                debugHelper.NewItemByFinish();

                // SetBeginDate and SetEndDate bracket all the acts, while each act also stamps its
                // own per-type begin and end dates. The summary logged below therefore covers both
                // the whole run and each data type.
                debugHelper.SetBeginDate();

                // Each act receives the job itself, so it reaches the same debug helper through
                // Tag. If an act let an exception escape, the log, Clear and re-arm below would be
                // skipped, and this job would get no further ticks.
                foreach (var act in job.Acts)
                {
                    act(job);
                }
                debugHelper.SetEndDate();

                LogWriter.Current.WriteText(AllowLogType.Info, "作业记录统计信息", debugHelper.OuputMsg());
                // The helper is cleared only after its output has been written to the log.
                debugHelper.Clear();

                //重新启动定时器
                lock (this)
                {
                    // A due time of WorkInterval with period 0 schedules exactly one more tick.
                    // The null check keeps a Stop that happened during the run from being undone.
                    if (job.Timer != null)
                        job.Timer.Change(job.WorkInterval, 0);
                }
            }

            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-TimerCallbackJob", job.Name + "Job结束");
        }

        #region 运行脚本

        /// <summary>
        /// 运行脚本
        /// </summary>
        private void InitScript()
        {
            // Failures in the script are logged and swallowed, so Start goes on to arm the timers
            // anyway.
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-InitScript", "开始");
                BusinessFactory.CreateBusinessScript().DataUploadScript();
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-InitScript", "结束");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "数据上传作业异常-InitScript", ex);
            }
        }
        #endregion

        #region 数据上传作业

        #region vipinfo上传作业


        /// <summary>
        /// Handles one batch of vipinfo rows. It asks the remote for the last mark of "vipinfo",
        /// asks the transport layer for local rows after that mark together with a new mark, and
        /// sends those rows with the new mark. The next run reads the mark again from
        /// GetCustSyncNotes, so the query moves on only if the remote mark has changed.
        /// </summary>
        private string DataUploadByVipInfo(object obj)
        {
            var job = obj as WorkJobModel;

            var debugHelper = job.Tag as DataUploadDebugHelper;

            DataTypeByDebug curItem = DataTypeByDebug.vipinfo;

            debugHelper.SetBeginDateByCurItem(curItem);
            // Stays "" when a "0000" answer has no data or a null Timestamp, and the transport
            // query then runs with "". When the answer is not "0000", no query or upload happens
            // and only the begin and end dates are recorded for this type.
            string timeStamp = "";
            try
            {
          
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", "档案信息上传开始");

                //取得远程服务器最大值
                var kmr = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "vipinfo", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);

                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("获得档点信息Code:{0}", kmr.code));

                if (kmr.code == "0000")
                {

                    // Surrounding whitespace is trimmed before the mark is logged and passed on,
                    // so " 123 " goes out as "123".
                    if (kmr.data != null)
                        timeStamp = kmr.data.Timestamp == null ? string.Empty : kmr.data.Timestamp.Trim();


                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));


                    string tempTimeStamp = null;
                    // The query carries the client code, the cached UploadSize and the remote
                    // mark. The out value tempTimeStamp is the mark that belongs with the rows
                    // returned.
                    var fpList = BusinessFactory.CreateBusinessTransport().DataUploadByVipInfo(new DataUploadQueryModel { Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp }, out tempTimeStamp);
                    // Uploads only when there is at least one row and a non-blank new mark. A null
                    // list, an empty list or a blank mark are all recorded as empty for this run.
                    if (fpList != null && fpList.Count > 0 && tempTimeStamp != null && tempTimeStamp.Trim() != "")
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("获取待上传数据,Count = {0}", fpList.Count));

                        debugHelper.AddCall(curItem);

                        // The rows are sent with the new mark from the transport call, not with
                        // the mark read from the remote.
                        var result = BusinessFactory.CreateBusinessDataUpload().SyncVipInfo(fpList, tempTimeStamp);
                        if (result.code == "0000")
                        {
                            // The update is recorded against the old mark with the row count, so
                            // 25 rows found after the mark are recorded as 25. A non-"0000" answer
                            // leaves only the call counted above and records no success.
                            debugHelper.AddDataUpdate(curItem, timeStamp, fpList.Count());
                            debugHelper.AddSuccess(curItem);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("获取待上传数据,Count = {0}", 0));
                        debugHelper.AddDataEmpty(curItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "档案信息上传异常-DataUploadByVipInfo",ex);
                // An exception in the lookup, the query or the upload marks this type as errored.
                // The end date below is still set.
                debugHelper.SetDataError(curItem);
            }
            debugHelper.SetEndDateByCurItem(curItem);

            // Returns the mark read from the remote, not the new one.
            return timeStamp;
        }

        #endregion

        #region tableinfo上传作业

        /// <summary>
        /// Same steps as DataUploadByVipInfo, with the type name "tableinfo" and SyncTableInfo as
        /// the upload call.
        /// </summary>
        private string DataUploadByTableInfo(object obj)
        {
            var job = obj as WorkJobModel;

            var debugHelper = job.Tag as DataUploadDebugHelper;

            DataTypeByDebug curItem = DataTypeByDebug.tableinfo;

            debugHelper.SetBeginDateByCurItem(curItem);
            string timeStamp = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", "台位信息上传开始");

                //取得远程服务器最大值
                var kmr = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "tableinfo", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);

                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("获得档点信息Code:{0}", kmr.code));
                if (kmr.code == "0000")
                {

                    if (kmr.data != null)
                        timeStamp = kmr.data.Timestamp == null ? string.Empty : kmr.data.Timestamp.Trim();

                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));


                    string tempTimeStamp = null;
                    var fpList = BusinessFactory.CreateBusinessTransport().DataUploadByTableInfo(new DataUploadQueryModel { Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp }, out tempTimeStamp);
                    // The same empty rule applies: rows are sent only when the list has at least
                    // one row and the new mark is not blank.
                    if (fpList != null && fpList.Count > 0 && tempTimeStamp != null && tempTimeStamp.Trim() != "")
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("获取待上传数据,Count = {0}", fpList.Count));

                        debugHelper.AddCall(curItem);
                        var result=BusinessFactory.CreateBusinessDataUpload().SyncTableInfo(fpList, tempTimeStamp);
                        if (result.code == "0000")
                        {
                            debugHelper.AddDataUpdate(curItem, timeStamp, fpList.Count());
                            debugHelper.AddSuccess(curItem);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("获取待上传数据,Count = {0}", 0));
                        debugHelper.AddDataEmpty(curItem);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "台位信息上传异常-DataUploadByTableInfo!",ex);
                debugHelper.SetDataError(curItem);
            }

            debugHelper.SetEndDateByCurItem(curItem);
            return timeStamp;
        }

        #endregion

        #region inoutflow上传

        //出入账款
        private string DataUploadByInOutFlow(object obj)
        {
            // Same steps as DataUploadByVipInfo, with the type name "inoutflow" and SyncInoutFlow
            // as the upload call.
            var job = obj as WorkJobModel;

            var debugHelper = job.Tag as DataUploadDebugHelper;

            DataTypeByDebug curItem = DataTypeByDebug.inoutflow;

            debugHelper.SetBeginDateByCurItem(curItem);

            string timeStamp = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", "出入款上传开始");

                //取得远程服务器最大值
                var kmr = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "inoutflow", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);

                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("获得档点信息Code:{0}", kmr.code));

                if (kmr.code == "0000")
                {

                    if (kmr.data != null)
                        timeStamp = kmr.data.Timestamp == null ? string.Empty : kmr.data.Timestamp.Trim();




                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));

                    string tempTimeStamp=null;
                    var fpList = BusinessFactory.CreateBusinessTransport().DataUploadByInOutFlow(new DataUploadQueryModel { Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp },out tempTimeStamp);

                    if (fpList != null && fpList.Count > 0 && tempTimeStamp != null && tempTimeStamp.Trim() != "")
                    {

                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("获取待上传数据,Count = {0}", fpList.Count));
                        debugHelper.AddCall(curItem);
                        var result = BusinessFactory.CreateBusinessDataUpload().SyncInoutFlow(fpList, tempTimeStamp);
                        if (result.code == "0000")
                        {
                            debugHelper.AddDataUpdate(curItem, timeStamp, fpList.Count());
                            debugHelper.AddSuccess(curItem);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("获取待上传数据,Count = {0}", 0));
                        debugHelper.AddDataEmpty(curItem);
                    }
                }

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "出入款上传异常!",ex);
                debugHelper.SetDataError(curItem);
            }

            debugHelper.SetEndDateByCurItem(curItem);

            return timeStamp;
        }

        #endregion

        #region foodstock 实时库存上传
        /// <summary>
        /// Same steps as DataUploadByVipInfo, with the type name "foodstock" and SyncFoodStock as
        /// the upload call.
        /// </summary>
        private string DataUploadByFoodStock(object obj)
        {
            var job = obj as WorkJobModel;

            var debugHelper = job.Tag as DataUploadDebugHelper;

            DataTypeByDebug curItem = DataTypeByDebug.foodstock;

            debugHelper.SetBeginDateByCurItem(curItem);

            string timeStamp = "";
            try
            {


                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", "实时库存上传开始");

                //取得远程服务器最大值

                var kmr = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "foodstock", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);


                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获得档点信息Code:{0}", kmr.code));

                if (kmr.code == "0000")
                {

                    if (kmr.data != null)
                        timeStamp = kmr.data.Timestamp == null ? string.Empty : kmr.data.Timestamp.Trim();

                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));

                    
                    string tempTimeStamp = null;
                    var fpList = BusinessFactory.CreateBusinessTransport().DataUploadByFoodStock(new DataUploadQueryModel { Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp }, out tempTimeStamp);

                    if (fpList != null && fpList.Count > 0 && tempTimeStamp != null && tempTimeStamp.Trim() != "")
                    {

                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", fpList.Count));

                        debugHelper.AddCall(curItem);
                        var result = BusinessFactory.CreateBusinessDataUpload().SyncFoodStock(fpList, tempTimeStamp);
                        if (result.code == "0000")
                        {
                            debugHelper.AddDataUpdate(curItem, timeStamp, fpList.Count());
                            debugHelper.AddSuccess(curItem);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", 0));
                        debugHelper.AddDataEmpty(curItem);
                    }
                }


            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "实时库存上传异常-DataUploadByFoodStock", ex);
                debugHelper.SetDataError(curItem);
            }

            debugHelper.SetEndDateByCurItem(curItem);

            return timeStamp;
        }
        #endregion

        #region foodbill，foodbills 日结后单据上传
        /// <summary>
        /// 单据，菜单明细，现金，代金券，支付付款
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string DataUploadByBill(object obj)
        {
            // Uploads three bill groups from one transport query that shares a single new mark:
            // foodbill first, then foodbills, then billpay. Each later group is sent only if the
            // group before it was uploaded with "0000" or came back null, so a failed upload holds
            // back the groups after it. Begin and end dates are stamped for all three types
            // whether or not their stage runs.
            var job = obj as WorkJobModel;

            var debugHelper = job.Tag as DataUploadDebugHelper;

            var curItem = DataTypeByDebug.foodbill;

            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.billpay);

            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbill);

            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbills);

            // The mark is read once, for "foodbill", and serves as the query start for all three
            // lists.
            string timeStamp = "";
            try
            {

                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", "日结后数据上传开始");


                //取得远程服务器最大值
                var kmr = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "foodbill", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);


                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获得档点信息Code:{0}", kmr.code));


                if (kmr.code == "0000")
                {
                    if (kmr.data != null)
                        timeStamp = kmr.data.Timestamp == null ? string.Empty : kmr.data.Timestamp.Trim();

                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                    string tempTimeStamp = null;

                    List<foodbill> foodbillList = null;
                    List<foodbills> foodbillsList = null;
                    List<billpay> billPayList = null;

                    // One call fills all three lists and tempTimeStamp, and any of them may be
                    // left null.
                    BusinessFactory.CreateBusinessTransport().DataUploadByBill(new DataUploadQueryModel { Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp },out foodbillList,out foodbillsList,out billPayList,out tempTimeStamp);

                    // isNeedForward lets the chain continue past a stage whose list was null.
                    // result1 and result2 stay null when their stage does not run.
                    bool isNeedForward = false;
                    KmmResultBase result1=null, result2=null;
                    // Count >= 0 holds for any non-null list, so an empty foodbill list is still
                    // sent with the new mark; only a null list or a null mark takes the else
                    // branch. Unlike the single-type acts, a blank but non-null mark passes this
                    // test.
                    if (foodbillList != null && foodbillList.Count >= 0 && tempTimeStamp!=null)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillList-Count = {0}", foodbillList.Count));

                        debugHelper.AddCall(DataTypeByDebug.foodbill);
                        result1 = BusinessFactory.CreateBusinessDataUpload().SyncFoodBill(foodbillList, tempTimeStamp);
                        if (result1.code == "0000")
                        {
                            debugHelper.AddDataUpdate(DataTypeByDebug.foodbill, timeStamp, foodbillList.Count());
                            debugHelper.AddSuccess(DataTypeByDebug.foodbill);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillList-Count = {0}", 0));
                        debugHelper.AddDataEmpty(DataTypeByDebug.foodbill);

                        // A null list does not block the chain, so foodbills may still be sent in
                        // this run.
                        isNeedForward = true;
                    }

                    //按与上级同步: foodbill 上传成功 或者 isNeedForward == true
                    curItem = DataTypeByDebug.foodbills;
                    // Example: if foodbill answered "0000", foodbills runs. If it answered
                    // anything else, result1 is not "0000" and isNeedForward is false, so neither
                    // foodbills nor billpay is sent. A null mark stops the chain here even when
                    // isNeedForward is set.
                    if(((result1!=null && result1.code=="0000") || isNeedForward) && tempTimeStamp!=null)
                    {
                        // Reset so that only this stage's outcome decides whether billpay runs.
                        isNeedForward = false;
                        if (foodbillsList != null && foodbillsList.Count >= 0)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillsList-Count = {0}", foodbillsList.Count));
                            debugHelper.AddCall(DataTypeByDebug.foodbills);
                            result2 = BusinessFactory.CreateBusinessDataUpload().SyncFoodBills(foodbillsList, tempTimeStamp);
                            if (result2.code == "0000")
                            {
                                debugHelper.AddDataUpdate(DataTypeByDebug.foodbills, timeStamp, foodbillsList.Count());
                                debugHelper.AddSuccess(DataTypeByDebug.foodbills);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillsList-Count = {0}", 0));
                            debugHelper.AddDataEmpty(DataTypeByDebug.foodbills);

                            isNeedForward = true;
                        }
                    }
                    //按与上级同步: foodbills 上传成功 或者 isNeedForward == true
                     curItem = DataTypeByDebug.billpay;
                    // The same rule one step on: billpay runs only after foodbills answered "0000"
                    // or its list was null. Trace: a null foodbill list sets isNeedForward,
                    // foodbills then answers "0000", so billpay is sent. Had foodbills failed
                    // instead, isNeedForward would already have been reset and billpay would be
                    // skipped.
                    if ( ((result2 !=null && result2.code=="0000")||isNeedForward) && tempTimeStamp !=null)
                        {
                            isNeedForward = false;
                            if (billPayList != null && billPayList.Count >= 0)
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,billPayList-Count = {0}", billPayList.Count));
                                debugHelper.AddCall(DataTypeByDebug.billpay);
                                var result3 = BusinessFactory.CreateBusinessDataUpload().SyncBillPay(billPayList, tempTimeStamp);
                                if (result3.code == "0000")
                                {
                                    debugHelper.AddDataUpdate(DataTypeByDebug.billpay, timeStamp, billPayList.Count());
                                }
                            }
                            else
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,billPayList-Count = {0}", 0));
                                debugHelper.AddDataEmpty(DataTypeByDebug.billpay);
                                
                                isNeedForward = true;
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "日结后数据上传异常-DataUploadByBill",ex);
                // curItem names the stage that was current when the exception occurred, so an
                // error while sending foodbills is recorded under foodbills and not foodbill.
                debugHelper.SetDataError(curItem);
            }

            debugHelper.SetEndDateByCurItem(DataTypeByDebug.billpay);
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbill);
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbills);

            // The field gets the mark read at the start of this run, or "" when the lookup gave
            // none.
            foodBillTimestamp = timeStamp;
            return timeStamp;
        }
        #endregion

        #region    上传到Bi数据
        /// <summary>
        /// Sends the three bill0 groups with the same chained rule as DataUploadByBill, but without
        /// asking the remote for a mark first. The transport query carries no TimeStamp, and its
        /// out mark goes directly to all three sync calls. Updates are recorded with an empty mark,
        /// and the method returns null.
        /// </summary>
        private string DataUploadBybill0(object obj)
        {
            var job = obj as WorkJobModel;

            var debugHelper = job.Tag as DataUploadDebugHelper;

            var curItem = DataTypeByDebug.foodbill0;

            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.billpay0);

            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbill0);

            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbills0);


            // Stays null if the transport call throws. Otherwise it holds whatever mark the
            // transport returned, null included, and that value is passed on as it is.
            string timeStamp = null;

            try
            {

                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", "日结前数据上传开始");

                List<foodbill0> foodbill0List = null;
                List<foodbills0> foodbills0List = null;
                List<billpay0> billPay0List = null;
                
                BusinessFactory.CreateBusinessTransport().DataUploadBybill0(new DataUploadQueryModel { Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), Size = SystemCacheHelper.Current.UploadSize }, out foodbill0List, out foodbills0List, out billPay0List, out timeStamp);

                bool isNeedForward = false;
                KmmResultBase result=null, result2=null;
                // As with foodbill, any non-null list passes this test, so an empty foodbill0 list
                // is still uploaded. Only a null list sets isNeedForward so that the next stage
                // can run.
                if (foodbill0List != null && foodbill0List.Count >= 0)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbill0List-Count = {0}", foodbill0List.Count));
                    debugHelper.AddCall(DataTypeByDebug.foodbill0);
                    result = BusinessFactory.CreateBusinessDataUpload().SyncFoodBill0(foodbill0List, timeStamp);
                    if (result.code == "0000")
                    {
                        debugHelper.AddDataUpdate(DataTypeByDebug.foodbill0, string.Empty, foodbill0List.Count());
                        debugHelper.AddSuccess(DataTypeByDebug.foodbill0);
                    }
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbill0List-Count = {0}", 0));
                    debugHelper.AddDataEmpty(DataTypeByDebug.foodbill0);
                    isNeedForward = true;
                }

                curItem = DataTypeByDebug.foodbills0;

                //按与上级同步: foodbill0 上传成功 或者 isNeedForward == true
                if ((result!=null && result.code=="0000") || isNeedForward)
                {
                    // Reset so that the billpay0 stage depends only on this stage's result.
                    isNeedForward = false;
                    if (foodbills0List != null && foodbills0List.Count >= 0)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbills0List-Count = {0}", foodbills0List.Count));
                        debugHelper.AddCall(DataTypeByDebug.foodbills0);
                        result2 = BusinessFactory.CreateBusinessDataUpload().SyncFoodBills0(foodbills0List, timeStamp);
                        if (result2.code == "0000")
                        {
                            debugHelper.AddDataUpdate(DataTypeByDebug.foodbills0, string.Empty, foodbills0List.Count());
                            debugHelper.AddSuccess(DataTypeByDebug.foodbills0);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbills0List-Count = {0}", 0));
                        debugHelper.AddDataEmpty(DataTypeByDebug.foodbills0);
                        
                        isNeedForward = true;
                    }
                }

                curItem = DataTypeByDebug.billpay0;
                //按与上级同步: foodbills0 上传成功 或者 isNeedForward == true
                if ((result2!= null && result2.code == "0000") || isNeedForward)
                {
                    isNeedForward = false;
                    if (billPay0List != null && billPay0List.Count >= 0)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,billPay0List-Count = {0}", billPay0List.Count));
                        debugHelper.AddCall(DataTypeByDebug.billpay0);
                        var result3 = BusinessFactory.CreateBusinessDataUpload().SyncBillPay0(billPay0List, timeStamp);
                        if (result3.code == "0000")
                        {
                            debugHelper.AddDataUpdate(DataTypeByDebug.billpay0, string.Empty, billPay0List.Count());
                            debugHelper.AddSuccess(DataTypeByDebug.billpay0);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,billPay0List-Count = {0}", 0));
                        debugHelper.AddDataEmpty(DataTypeByDebug.billpay0);
                        
                        isNeedForward = true;
                    }
                }

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "日结后数据上传异常!", ex);
                // The error is recorded under the stage that curItem names at the time of the
                // exception, as in DataUploadByBill.
                debugHelper.SetDataError(curItem);
            }
            
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.billpay0);
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbill0);
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbills0);

            return null;
        }
        #endregion

        #endregion
    }
}
