/*
 * Uploads local shop data to remote services on timers. The constructor builds the job models: one
 * "HQ" job for a main shop, otherwise a "bill" job and a "bill0" job. Start gives each model a
 * System.Threading.Timer, and TimerCallbackJob runs the model's Acts in order before re-arming its
 * timer as a one-shot. Most acts read a sync timestamp from the Boss business, fetch a batch from
 * a transport business, send it through a data-upload business and record counters in the model's
 * DataUploadDebugHelper. Some acts skip unchanged data by comparing check values kept in a shared
 * static DataUploadCheck. After each pass, the bill job compares its foodbill timestamp with row
 * versions before rescheduling.
 */
#pragma warning disable 612
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using JalvaRen.Middleware.Job.Interface;
using JalvaRen.Middleware.Model.Data.UI;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System.ServiceModel;
using JalvaRen.Middleware.Common.Component.Common.Imp;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// Implements IWorkJob over a list of WorkJobModel entries. Each entry holds a name, an ordered
    /// list of upload actions and an interval, and after Start it also holds a timer and a debug
    /// helper in Tag. Start, Stop and ChangeTimer all take lock(this), so within one instance,
    /// creating, disposing and rescheduling timers never interleave.
    /// </summary>
    public class DataUploadWorkJob : IWorkJob
    {
        /// <summary>
        /// Static, so every instance of this job and every one of its timers share one set of check
        /// values. Keys are type names, or a type name plus "_" and a branch id for the HQ uploads.
        /// The values live only in memory, so after a process restart every key starts unset and
        /// GetCheck returns null for it.
        /// </summary>
        private static DataUploadCheck _dataUploadCheck = new DataUploadCheck();
        /// <summary>
        /// Set and cleared only inside lock(this) in Start and Stop. A second Start only logs, and
        /// so does a Stop before any Start.
        /// </summary>
        private bool _isStart = false;
        /// <summary>
        /// Filled once by the constructor and afterwards only iterated, so its contents decide
        /// which jobs Start creates timers for.
        /// </summary>
        private List<WorkJobModel> _workJobList = new List<WorkJobModel>();
        /// <summary>
        /// -1 means no count threshold has been recorded yet. TimerCallbackJob sets this field to
        /// the value of GetMaxRowVersion once the counted rows reach GetCountRowVersion, and later
        /// passes compare foodBillTimestamp against it.
        /// </summary>
        private int _countRowVersion = -1;
        /// <summary>
        /// Holds the foodbill sync timestamp read at the start of the latest DataUploadByBill run.
        /// That act writes it on the bill timer's callback, and TimerCallbackJob reads it on the
        /// same callback right after the act list finishes. When non-empty it must parse with
        /// Convert.ToInt32, or the comparison throws and the catch simply reschedules.
        /// </summary>
        private string foodBillTimestamp = string.Empty;
        /// <summary>
        /// int.MinValue is the sentinel that GetFirstTTYSTime checks. Any other value is returned
        /// directly instead of asking the Boss business.
        /// </summary>
        private int _firstTTYSTime = int.MinValue;

        public DataUploadWorkJob()
        {
            // Convert.ToInt32 of a missing app setting (null) yields 0, so these locals are 0
            // unless NormalWorkInterval and Bill0WorkInterval are configured. They are
            // milliseconds because they become System.Threading.Timer periods and due times.
            int billInterval = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["NormalWorkInterval"]);
            int bill0interval = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["Bill0WorkInterval"]);
            // Both intervals are passed by ref so values from the Boss business can override the
            // config values. The bool result is ignored, so a failed query silently keeps the
            // config values.
            GetWorkInterval(ref billInterval, ref bill0interval);
            // A main shop (see IsYZBMainShop) gets only the "HQ" job, which walks every branch,
            // and the return keeps the bill and bill0 jobs out. The HQ job uses the bill interval.
            if (IsYZBMainShop())
            {
                _workJobList.AddRange(new List<WorkJobModel>() 
                {
                    new WorkJobModel(){ Name = "HQ", Acts = new List<Func<object, string>>() {
                        DataUploadByFoodStockFromHQ,
                        DataUploadByVipReportFromHQ
                        
                    }, WorkInterval = billInterval}
                });
                return;
            }
            // Order inside Acts matters. DataUploadByBill is last in the bill job because it sets
            // foodBillTimestamp, which TimerCallbackJob reads right after the list finishes. The
            // bill0 job has its own interval and its own timer, so it runs independently of the
            // bill job.
            _workJobList.AddRange(new List<WorkJobModel>() 
            {
                    new WorkJobModel(){ Name = "bill", Acts= new List<Func<object, string>>() {
                        DataUploadByVipInfo,
                        DataUploadByTableInfo,
                        DataUploadByInOutFlow,
                        DataUploadByFoodStock,                       
                        DataUploadByVipReport,
                        DataUploadByBill
                        
                    }, WorkInterval = billInterval},
                    new WorkJobModel(){ Name = "bill0", Acts= new List<Func<object, string>>() {
                       DataUploadBybill0,
                       DataUploadByXddBill0
                    }, WorkInterval = bill0interval}
            });
        }


        #region IWorkJob 成员

        public bool Start()
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Start", "Start");
            // This runs before the lock and on every call, so a repeated Start re-runs the upload
            // script and the row-version file check even while the timers are already running.
            // InitScript catches its own exceptions, so Start goes on either way.
            InitScript();
            lock (this)
            {
                if (!_isStart)
                {
                    foreach (WorkJobModel model in _workJobList)
                    {
                        // Each model gets a fresh helper on each Start, which keeps the statistics
                        // of different jobs apart. Every act reads the helper back from model.Tag
                        // and relies on it being there.
                        DataUploadDebugHelper dataUploadDebugHelper = new DataUploadDebugHelper(null);
                        model.Tag = dataUploadDebugHelper;
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Start", string.Format("定时器准备启动:Interval={0}", model.WorkInterval));
                        // Due time 0 runs the first pass at once on a thread-pool thread, with the
                        // model passed as state. The periodic value matters only until the first
                        // callback replaces it with a one-shot schedule through ChangeTimer.
                        model.Timer = new System.Threading.Timer(new TimerCallback(TimerCallbackJob), model, 0, model.WorkInterval);
                    }
                    // Set only after all timers exist, still inside the lock, so IsStart reports
                    // true only once every model has a timer.
                    _isStart = true;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Start", "定期时已经启动");
                }
            }
            return true;
        }

        public bool Stop()
        {
            lock (this)
            {
                if (_isStart)
                {
                    foreach (WorkJobModel model in _workJobList)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Stop", string.Format("定时器准备停止:Interval={0}", model.WorkInterval));
                        // A model may have no timer here, and this check keeps Stop from throwing
                        // in that case.
                        if (model.Timer != null)
                        {
                            model.Timer.Dispose();
                            // Nulling the field makes a callback that is still running stop
                            // rescheduling itself, because ChangeTimer skips null timers.
                            model.Timer = null;
                        }


                    }
                    // Clearing the flag lets a later Start create new timers and new debug helpers
                    // for every model.
                    _isStart = false;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Stop", "定期时尚未启动");
                }
            }

            return true;
        }

        public void Put<T>(T model)
        {
        }

        /// <summary>
        /// Read without the lock, so a caller may see the old value while Start or Stop is in
        /// progress.
        /// </summary>
        public bool IsStart()
        {
            return _isStart;
        }

        #endregion

        #region Helper Method


        /// <summary>
        /// Asks the Boss business for job timing by client code and shop code. The ref values are
        /// replaced only when the result code is "0000", each from the first entry whose JobType is
        /// "bill" or "bill0". Example: config gives 30000 and 60000, and the service returns only a
        /// bill entry with Interval 45000; billInterval becomes 45000 and bill0interval stays
        /// 60000. Any exception is logged, the values assigned so far are kept, and the method
        /// returns false.
        /// </summary>
        private bool GetWorkInterval(ref int billInterval, ref int bill0interval)
        {
            bool result = false;
            try
            {
                // The client code must parse as an integer. If it does not, Convert throws, and
                // the catch keeps the config intervals.
                var resultModel = BusinessFactory.CreateBusinessBoss().GetJobTimeInfo(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                if (resultModel.code == "0000")
                {
                    // Logs the incoming values before they are overridden, so the log shows the
                    // config values rather than the ones finally used.
                    LogWriter.Current.WriteText(AllowLogType.Debug, "获得作业时间间隔参数", string.Format("billInterval={0},bill0interval={1}", billInterval, bill0interval));
                    var billJobModel = resultModel.data.Where(n => n.JobType == "bill").FirstOrDefault();
                    if (billJobModel != null)
                    {
                        billInterval = Convert.ToInt32(billJobModel.Interval);
                    }
                    var bill0JobModel = resultModel.data.Where(n => n.JobType == "bill0").FirstOrDefault();
                    if (bill0JobModel != null)
                    {
                        bill0interval = Convert.ToInt32(bill0JobModel.Interval);
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "获得作业时间间隔异常", ex);
            }
            return result;
        }

        ////版 本:2017
        ////功 能: 接收定时器数据
        ////实现逻辑: 
        ////1.接收定时器数据
        ////编写时间: 2017/03/31
        private void TimerCallbackJob(object state)
        {
            // Runs one pass of a job: it freezes the timer, runs each act in order, logs and
            // clears the statistics, then schedules the next pass. Every path below ends in
            // ChangeTimer with WorkInterval as a one-shot due time, including the catch. The
            // interval is therefore counted from the end of one pass, and passes of the same job
            // do not overlap.
            WorkJobModel model = state as WorkJobModel;
            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-TimerCallbackJob", model.Name + "Job开始");
            DataUploadDebugHelper dataUploadDebugHelper = model.Tag as DataUploadDebugHelper;
            if (model != null)
            {
                // An infinite due time halts the timer for the whole pass. Without it, the
                // periodic schedule set in Start could begin a second pass while this one is still
                // uploading.
                ChangeTimer(model, Timeout.Infinite);
                // NewItemByFinish, SetBeginDate, SetEndDate, OuputMsg and Clear bracket the acts
                // so that the logged statistics cover exactly one pass.
                dataUploadDebugHelper.NewItemByFinish();
                dataUploadDebugHelper.SetBeginDate();
                // Each act receives the model so it can reach the debug helper through Tag. The
                // string each act returns is discarded here.
                foreach (var act in model.Acts)
                {
                    act.Invoke(model);
                }
                dataUploadDebugHelper.SetEndDate();
                LogWriter.Current.WriteText(AllowLogType.Info, "作业记录统计信息", dataUploadDebugHelper.OuputMsg());
                dataUploadDebugHelper.Clear();
                // Only the bill job applies the row-version checks. The HQ and bill0 jobs go
                // straight to the else branch and reschedule.
                if (model.Name == "bill")
                {
                    try
                    {
                        bool isCheckNum = false;
                        // Reads MaxRowVersion.txt; -1 means the file is missing or could not be
                        // read, and then the count check runs at once. Example: the file holds 500
                        // and foodBillTimestamp is "480". Since 480 < 500, the timer is
                        // rescheduled and the count is skipped. With "520" the count check runs
                        // instead, and an empty foodBillTimestamp always reschedules without
                        // counting.
                        int maxRowVersion = GetMaxRowVersion();
                        if (maxRowVersion == -1)
                        {
                            isCheckNum = true;
                        }
                        else if (string.IsNullOrEmpty(foodBillTimestamp) || Convert.ToInt32(foodBillTimestamp) < maxRowVersion)
                        {
                            ChangeTimer(model, model.WorkInterval);
                        }
                        else
                        {
                            isCheckNum = true;
                        }
                        LogWriter.Current.WriteText(AllowLogType.Info, "数据上传作业是否检测数量", string.Format("IsCheckNum:{0}", isCheckNum));
                        if (isCheckNum)
                        {

                            bool isSet = false;
                            // Repeats the same comparison against _countRowVersion. While that
                            // field is -1, the count query runs as soon as foodBillTimestamp has
                            // reached the file value.
                            if (_countRowVersion == -1)
                            {
                                isSet = true;
                            }
                            else if (string.IsNullOrEmpty(foodBillTimestamp) || Convert.ToInt32(foodBillTimestamp) < _countRowVersion)
                            {
                                ChangeTimer(model, model.WorkInterval);
                            }
                            else
                            {
                                isSet = true;
                            }
                            LogWriter.Current.WriteText(AllowLogType.Info, "数据上传作业是否检测数量", string.Format("isSet:{0}", isSet));
                            if (isSet)
                            {
                                // curCount comes from QueryCountRowVersion for the product code,
                                // the shop code and foodBillTimestamp (an empty string if null).
                                // Example: with numConfig 10000 and curCount 12000, the file value
                                // is stored in _countRowVersion, and the next pass counts again
                                // only if foodBillTimestamp is at least that value. With curCount
                                // 8000 the field stays as it was.
                                int numConfig = GetCountRowVersion();
                                int curCount = BusinessFactory.CreateBusinessBase().QueryCountRowVersion(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode, foodBillTimestamp ?? "");
                                LogWriter.Current.WriteText(AllowLogType.Info, "数据上传作业是否检测数量", string.Format("curCount:{0},numConfig:{1}", curCount, numConfig));
                                // Both branches reschedule with the same interval. The only
                                // difference between them is whether _countRowVersion is updated.
                                if (curCount >= numConfig)
                                {
                                    _countRowVersion = GetMaxRowVersion();
                                    ChangeTimer(model, model.WorkInterval);
                                }
                                else
                                {
                                    ChangeTimer(model, model.WorkInterval);
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Handles a non-numeric foodBillTimestamp and any failure of the file read
                        // or the count query. The error is logged and the timer is rescheduled, so
                        // the bill job keeps running.
                        LogWriter.Current.WriteEx(AllowLogType.Error, "作业定时器", ex);
                        ChangeTimer(model, model.WorkInterval);
                    }
                }
                else
                {
                    ChangeTimer(model, model.WorkInterval);
                }
            }
            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-TimerCallbackJob", model.Name + "Job结束");
        }

        /// <summary>
        /// Changes the job's timer under the same lock as Start and Stop, so it waits until Start
        /// has assigned the timer and does nothing once Stop has released it.
        /// </summary>
        private void ChangeTimer(WorkJobModel model, int dueTime)
        {
            lock (this)
            {
                if (model.Timer != null)
                {
                    // Period 0 makes the timer fire once after dueTime. With Timeout.Infinite it
                    // does not fire at all until it is changed again.
                    model.Timer.Change(dueTime, 0);
                }
            }
        }

        ////版 本:2017
        ////功 能: 数据上传档点信息
        ////实现逻辑: 
        ////1.数据上传档点信息
        ////编写时间: 2016/11/12
        private string DataUploadByVipInfo(object obj)
        {
            // Uploads vipinfo records using the flow that most acts here share. The Boss business
            // supplies the last synced timestamp for the type key and shop code. The transport
            // business then returns up to UploadSize records after that timestamp, plus a new
            // timestamp in timeStampOut. Finally the data-upload business sends the records
            // together with that new timestamp. The method returns the timestamp read before the
            // upload, or an empty string if the Boss code was not "0000" or an exception occurred.
            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.vipinfo;
            dataUploadDebugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", "档案信息上传开始");               
                var resultModel = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),"vipinfo",SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("获得档点信息Code:{0}", resultModel.code));
                if (resultModel.code == "0000")
                {
                    if (resultModel.data != null)
                    {
                        // A null Timestamp becomes the empty string and any other value is
                        // trimmed, so the transport always gets a non-null start. If data itself
                        // is null, the start stays empty.
                        timeStamp = resultModel.data.Timestamp == null ? string.Empty : resultModel.data.Timestamp.Trim();
                    }
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                    string timeStampOut = null;
                    List<vipinfo> sendModelList = BusinessFactory.CreateBusinessTransport() .DataUploadByVipInfo(
                                                                          new DataUploadQueryModel()
                                                                          {
                                                                              Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                              Size = SystemCacheHelper.Current.UploadSize,
                                                                              TimeStamp = timeStamp
                                                                          }, out timeStampOut);
                    // The upload happens only for a non-empty list with a non-blank timeStampOut;
                    // anything else is recorded as empty. A result code other than "0000" leaves
                    // only the AddCall count, with no log entry and no success count.
                    if (sendModelList !=null && sendModelList.Count > 0 && timeStampOut != null && timeStampOut.Trim() != "")
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("获取待上传数据,Count = {0}", sendModelList.Count));
                        // AddCall is counted before sending, so a call that later fails still
                        // appears among the calls in the statistics.
                        dataUploadDebugHelper.AddCall(dataType);                        
                        if (BusinessFactory.CreateBusinessDataUpload() .SyncVipInfo(sendModelList, timeStampOut).code == "0000")
                        {
                            // AddDataUpdate records the starting timestamp, not timeStampOut,
                            // together with the number of records sent.
                            dataUploadDebugHelper.AddDataUpdate(dataType,timeStamp, sendModelList.Count());
                            dataUploadDebugHelper.AddSuccess(dataType);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("获取待上传数据,Count = {0}", 0));
                        dataUploadDebugHelper.AddDataEmpty(dataType);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "档案信息上传异常-DataUploadByVipInfo", ex);
                // Marks the vipinfo item as failed. Because the end date is still set below, the
                // statistics show the duration of a failed act as well.
                dataUploadDebugHelper.SetDataError(dataType);
            }
            dataUploadDebugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }


        ////版 本:2017
        ////功 能: 数据上传台位信息
        ////实现逻辑: 
        ////1.数据上传台位信息
        ////编写时间: 2016/11/12
        private string DataUploadByTableInfo(object obj)
        {
            // Same flow as DataUploadByVipInfo for the "tableinfo" key, ending in SyncTableInfo.
            // Errors are logged and marked on the tableinfo statistics, and the pre-upload
            // timestamp is returned.
            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.tableinfo;
            dataUploadDebugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", "台位信息上传开始");
                var resultModel = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),"tableinfo",SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("获得档点信息Code:{0}", resultModel.code));
                if (resultModel.code == "0000")
                {
                    if (resultModel.data != null)
                    {
                        timeStamp = resultModel.data.Timestamp == null ? string.Empty : resultModel.data.Timestamp.Trim();
                    }
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                    string timeStampOut = null;
                    List<tableinfo> sendModelList = BusinessFactory.CreateBusinessTransport() .DataUploadByTableInfo(
                                                                          new DataUploadQueryModel()
                                                                          {
                                                                              Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                              Size=SystemCacheHelper.Current.UploadSize,
                                                                              TimeStamp = timeStamp
                                                                          }, out timeStampOut);
                    // A tableinfo batch is sent only when it holds records and timeStampOut is
                    // non-blank, just as for vipinfo.
                    if (sendModelList !=null && sendModelList.Count > 0 && timeStampOut != null && timeStampOut.Trim() != "")
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("获取待上传数据,Count = {0}", sendModelList.Count));                        
                        dataUploadDebugHelper.AddCall(dataType);                       
                        if (BusinessFactory.CreateBusinessDataUpload() .SyncTableInfo(sendModelList, timeStampOut).code == "0000")
                        {
                            dataUploadDebugHelper.AddDataUpdate(dataType,timeStamp, sendModelList.Count());
                            dataUploadDebugHelper.AddSuccess(dataType);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("获取待上传数据,Count = {0}", 0));
                        dataUploadDebugHelper.AddDataEmpty(dataType);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "台位信息上传异常-DataUploadByTableInfo!", ex);
                dataUploadDebugHelper.SetDataError(dataType);
            }
            dataUploadDebugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }

        ////版 本:2017
        ////功 能: 数据上传出入款信息
        ////实现逻辑: 
        ////1.数据上传出入款信息
        ////编写时间: 2016/11/12
        private string DataUploadByInOutFlow(object obj)
        {
            // Same flow as DataUploadByVipInfo for the "inoutflow" key, sending through
            // SyncInoutFlow. It reads its own sync note, so its progress does not depend on the
            // other acts in the bill job.
            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.inoutflow;
            dataUploadDebugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", "出入款上传开始");                
                var resultModel = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "inoutflow",SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("获得档点信息Code:{0}", resultModel.code));
                if (resultModel.code == "0000")
                {
                    if (resultModel.data != null)
                    {
                        timeStamp = resultModel.data.Timestamp == null ? string.Empty : resultModel.data.Timestamp.Trim();
                    }
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                    string timeStampOut = null;
                    List<inoutflow> sendModelList = BusinessFactory.CreateBusinessTransport() .DataUploadByInOutFlow(
                                                                          new DataUploadQueryModel()
                                                                          {
                                                                             Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                              Size = SystemCacheHelper.Current.UploadSize,
                                                                              TimeStamp = timeStamp
                                                                          }, out timeStampOut);
                    if (sendModelList !=null &&  sendModelList.Count > 0 && timeStampOut != null && timeStampOut.Trim() != "")
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("获取待上传数据,Count = {0}", sendModelList.Count));                      
                        dataUploadDebugHelper.AddCall(dataType);                      
                        if (BusinessFactory.CreateBusinessDataUpload() .SyncInoutFlow(sendModelList, timeStampOut).code == "0000")
                        {
                            dataUploadDebugHelper.AddDataUpdate(dataType,timeStamp, sendModelList.Count());
                            dataUploadDebugHelper.AddSuccess(dataType);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("获取待上传数据,Count = {0}", 0));
                        dataUploadDebugHelper.AddDataEmpty(dataType);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "出入款上传异常!", ex);
                dataUploadDebugHelper.SetDataError(dataType);
            }
            dataUploadDebugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }
               
        ////版 本:2017
        ////功 能: 数据上传当前日实时库存
        ////实现逻辑: 
        ////1.数据上传当前日实时库存
        ////编写时间: 2017/05/16
        private string DataUploadByFoodStock(object obj)
        {
            // Skipped entirely when IsYZB is true, before any statistics are touched, so such
            // shops record nothing for foodstock in the bill job.
            if (IsYZB())
            {
                return string.Empty;
            }
            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.foodstock;
            dataUploadDebugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", "实时库存上传开始");             
                var resultModel = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "foodstock", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获得档点信息Code:{0}", resultModel.code));
                if (resultModel.code == "0000")
                {
                    if (resultModel.data != null)
                    {
                        timeStamp = resultModel.data.Timestamp == null ? string.Empty : resultModel.data.Timestamp.Trim();
                    }
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                    string timeStampOut = null;
                    List<foodstock> sendModelList = BusinessFactory.CreateBusinessTransport().DataUploadByFoodStock(
                                                                           new DataUploadQueryModel()
                                                                           {
                                                                               Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                               Size = SystemCacheHelper.Current.UploadSize,
                                                                               TimeStamp = timeStamp
                                                                           }, out timeStampOut);
                    // The fetched list is hashed and compared with the value stored after the last
                    // successful SyncFoodStock. An identical list returns early, which also skips
                    // SetEndDateByCurItem for this type. Example: two passes fetch the same three
                    // stock rows, so the second pass returns "" without calling the upload.
                    string curCheckVal = DataUploadCheck.CalCheckVal(sendModelList);
                    string preCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.foodstock);
                    if (curCheckVal == preCheckVal)
                    {
                        return string.Empty;
                    }
                    // Unlike the earlier acts, the Count test here accepts any non-null list. A
                    // list that has changed to empty is therefore still sent whenever timeStampOut
                    // is non-blank.
                    if (sendModelList !=null && sendModelList.Count >= 0 && timeStampOut != null && timeStampOut.Trim() != "")
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", sendModelList.Count));                      
                        dataUploadDebugHelper.AddCall(dataType);                       
                        if (BusinessFactory.CreateBusinessDataUpload() .SyncFoodStock(sendModelList, timeStampOut).code == "0000")
                        {
                            dataUploadDebugHelper.AddDataUpdate(dataType,timeStamp, sendModelList.Count());
                            dataUploadDebugHelper.AddSuccess(dataType);
                            // The check value is saved only after a "0000" result, so an upload
                            // that fails is tried again with the same data on the next pass.
                            _dataUploadCheck.SetCheck(DataUploadCheck.foodstock, curCheckVal);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", 0));
                        dataUploadDebugHelper.AddDataEmpty(dataType);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "实时库存上传异常-DataUploadByFoodStock", ex);
                dataUploadDebugHelper.SetDataError(dataType);
            }
            dataUploadDebugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }

        ////版 本:2017
        ////功 能: 数据上传当前日实时库存
        ////实现逻辑: 
        ////1.数据上传当前日实时库存
        ////编写时间: 2017/05/16
        private string DataUploadByFoodStockFromHQ(object obj)
        {
            // Runs only for a main shop. It fetches the branch list for the client code and
            // repeats the foodstock upload for each BranchId, using the HQ transport and HQ
            // data-upload businesses. Each branch has its own check key (foodstock, "_" and the
            // branch id), so one branch's unchanged data never suppresses another branch's upload.
            if (!IsYZBMainShop())
            {
                return string.Empty;
            }
            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.foodstock;
            dataUploadDebugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", "实时库存上传开始");             
                var resultBranchInfoModel = BusinessFactory.CreateBusinessBoss().GetBranchInfoList(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode));
                // A null or non-"0000" branch result, or an empty branch list, returns before
                // SetEndDateByCurItem, so only the begin time is recorded.
                if (resultBranchInfoModel == null || resultBranchInfoModel.code != "0000")
                {
                    return string.Empty;
                }
                if (resultBranchInfoModel.data == null || resultBranchInfoModel.data.Count() <= 0)
                {
                    return string.Empty;
                }
                foreach (var branchInfoModel in resultBranchInfoModel.data)
                {
                    // The sync note is read per branch, with the branch id in place of the shop
                    // code, so each branch keeps its own progress.
                    var resultModel = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "foodstock", branchInfoModel.BranchId);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获得档点信息Code:{0}", resultModel.code));
                    if (resultModel.code == "0000")
                    {
                        // timeStamp is overwritten for each branch. The value returned is the one
                        // read for the last branch whose note came back "0000", or empty if none
                        // did.
                        timeStamp = resultModel.data == null || resultModel.data.Timestamp == null ? string.Empty : resultModel.data.Timestamp.Trim();
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                        string timeStampOut = null;
                        List<foodstock> sendModelList = BusinessFactory.CreateHQBusinessTransport().DataUploadByFoodStock(
                                                                               new HQDataUploadQueryModel()
                                                                               {
                                                                                   CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                                   BranchNo = branchInfoModel.BranchId,
                                                                                   Size = SystemCacheHelper.Current.UploadSize,
                                                                                   TimeStamp = timeStamp
                                                                               }, ref timeStampOut);
                        string curCheckVal = DataUploadCheck.CalCheckVal(sendModelList);
                        string preCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.foodstock + "_" + branchInfoModel.BranchId);
                        if (curCheckVal == preCheckVal)
                        {
                            // continue moves on to the next branch, so an unchanged branch is
                            // neither uploaded nor counted as empty.
                            continue;
                        }
                        // As in DataUploadByFoodStock, any non-null list passes the Count test.
                        // The branch id is passed to SyncFoodStock along with the records.
                        if (sendModelList != null && sendModelList.Count >= 0 && timeStampOut != null && timeStampOut.Trim() != "")
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", sendModelList.Count));                           
                            dataUploadDebugHelper.AddCall(dataType);                            
                            if (BusinessFactory.CreateHQBusinessDataUpload() .SyncFoodStock(sendModelList, timeStampOut, branchInfoModel.BranchId).code == "0000")
                            {
                                dataUploadDebugHelper.AddDataUpdate(dataType,timeStamp, sendModelList.Count());
                                dataUploadDebugHelper.AddSuccess(dataType);
                                _dataUploadCheck.SetCheck(DataUploadCheck.foodstock + "_" + branchInfoModel.BranchId, curCheckVal);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", 0));
                            dataUploadDebugHelper.AddDataEmpty(dataType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in any branch ends the whole loop, so the remaining branches wait
                // until the next pass.
                LogWriter.Current.WriteEx(AllowLogType.Error, "实时库存上传异常-DataUploadByFoodStock", ex);
                dataUploadDebugHelper.SetDataError(dataType);
            }
            dataUploadDebugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }



        ////版 本:2017
        ////功 能: 数据上传小票信息
        ////实现逻辑: 
        ////1.数据上传小票信息
        ////编写时间: 2016/11/12
        private string DataUploadByBill(object obj)
        {
            // Uploads closed bills in three linked stages taken from one transport call: foodbill,
            // then foodbills, then billpay, all sent with the same timeStampOut. A stage runs only
            // if timeStampOut is non-null and the previous stage either returned "0000" or was
            // skipped for a null list. After a successful billpay stage, the foodbill note is read
            // again and its timestamp is stored locally.
            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            // dataType follows the stage in progress, so the catch marks the error on foodbill,
            // foodbills or billpay as appropriate.
            DataTypeByDebug dataType = DataTypeByDebug.foodbill;
            dataUploadDebugHelper.SetBeginDateByCurItem(DataTypeByDebug.billpay);
            dataUploadDebugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbill);
            dataUploadDebugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbills);
            string timeStamp = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", "日结后数据上传开始");
                var resultModel = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "foodbill", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获得档点信息Code:{0}", resultModel.code));
                if (resultModel.code == "0000")
                {
                    if (resultModel.data != null)
                    {
                        timeStamp = resultModel.data.Timestamp == null ? string.Empty : resultModel.data.Timestamp.Trim();
                    }
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));                    
                    string timeStampOut = null;
                    List<foodbill> sendModelListF = null;
                    List<foodbills> sendModelListFs = null;
                    List<billpay> sendModelListFsP = null;
                    
                    BusinessFactory.CreateBusinessTransport() .DataUploadByBill(
                                                                          new DataUploadQueryModel()
                                                                          {
                                                                              Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                              Size = SystemCacheHelper.Current.UploadSize,
                                                                              TimeStamp = timeStamp
                                                                          }, out sendModelListF, out sendModelListFs, out sendModelListFsP, out timeStampOut);

                    // Runs the takeaway and business-report upload for the window from the
                    // pre-upload timestamp to timeStampOut, before any bill stage is sent. It has
                    // no catch of its own, so its exceptions reach the catch below and skip all
                    // three bill stages.
                    DataUploadByXddBill(obj,timeStamp, timeStampOut);

                    bool isGo = false;
                    KmmResultBase result1 = null;
                    KmmResultBase result2 = null;
                    // Any non-null list passes the Count test, so an empty foodbill list is still
                    // sent when timeStampOut is set. The else branch is reached only for a null
                    // list or a null timeStampOut, and there isGo lets the next stage try.
                    if (sendModelListF != null && sendModelListF.Count >= 0 && timeStampOut != null)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillList-Count = {0}", sendModelListF.Count));                       
                        dataUploadDebugHelper.AddCall(DataTypeByDebug.foodbill);                        
                        result1 = BusinessFactory.CreateBusinessDataUpload().SyncFoodBill(sendModelListF, timeStampOut);
                        if (result1.code == "0000")
                        {
                            dataUploadDebugHelper.AddDataUpdate(DataTypeByDebug.foodbill,timeStamp, sendModelListF.Count);
                            dataUploadDebugHelper.AddSuccess(DataTypeByDebug.foodbill);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillList-Count = {0}", 0));
                        dataUploadDebugHelper.AddDataEmpty(DataTypeByDebug.foodbill);
                        isGo = true;
                    }
                    dataType = DataTypeByDebug.foodbills;
                    // Example: SyncFoodBill returns a code other than "0000", so result1 exists
                    // but isGo is false, and both foodbills and billpay are skipped for this pass.
                    // If the foodbill list had been null instead, isGo would be true and foodbills
                    // would still run.
                    if (((result1 != null && result1.code == "0000") || isGo) && timeStampOut != null)
                    {
                        isGo = false;
                        if (sendModelListFs  != null && sendModelListFs.Count >= 0)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillsList-Count = {0}", sendModelListFs.Count));                            
                            dataUploadDebugHelper.AddCall(DataTypeByDebug.foodbills);                           
                            result2 = BusinessFactory.CreateBusinessDataUpload().SyncFoodBills(sendModelListFs, timeStampOut);
                            if (result2.code == "0000")
                            {
                                dataUploadDebugHelper.AddDataUpdate(DataTypeByDebug.foodbills, timeStamp, sendModelListFs.Count);
                                dataUploadDebugHelper.AddSuccess(DataTypeByDebug.foodbills);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillsList-Count = {0}", 0));
                            dataUploadDebugHelper.AddDataEmpty(DataTypeByDebug.foodbills);
                            isGo = true;
                        }
                    }
                    dataType = DataTypeByDebug.billpay;
                    // billpay depends on result2 in the same way that foodbills depends on
                    // result1, so the chain stops at the first stage that fails.
                    if (((result2 != null && result2.code == "0000") || isGo) && timeStampOut != null)
                    {
                        isGo = false;
                        if (sendModelListFsP != null && sendModelListFsP.Count >= 0)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,billPayList-Count = {0}", sendModelListFsP.Count));                            
                            dataUploadDebugHelper.AddCall(DataTypeByDebug.billpay);                            
                            if (BusinessFactory.CreateBusinessDataUpload().SyncBillPay(sendModelListFsP, timeStampOut).code == "0000")
                            {
                                dataUploadDebugHelper.AddDataUpdate(DataTypeByDebug.billpay,timeStamp, sendModelListFsP.Count);
                                dataUploadDebugHelper.AddSuccess(DataTypeByDebug.billpay);

                                // The foodbill note is read again after all three stages, so the
                                // stored row-version timestamp is the one the service now reports
                                // rather than the pre-upload value.
                                var resultModel1 = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "foodbill", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                                if (resultModel1.code == "0000")
                                {
                                    // Stores that timestamp locally for the product and shop code.
                                    // This happens only on this fully successful path, never after
                                    // a partial upload.
                                    BusinessFactory.CreateBusinessBase().InsertUpdateRowVersionTimestamp(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode, resultModel1.data.Timestamp);
                                }
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,billPayList-Count = {0}", 0));
                            dataUploadDebugHelper.AddDataEmpty(DataTypeByDebug.billpay);
                            isGo = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "日结后数据上传异常-DataUploadByBill", ex);
                dataUploadDebugHelper.SetDataError(dataType);
            }
            dataUploadDebugHelper.SetEndDateByCurItem(DataTypeByDebug.billpay);
            dataUploadDebugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbill);
            dataUploadDebugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbills);
            // Set after the catch, so even a failed pass updates foodBillTimestamp. It becomes the
            // value read at the start of the pass, or empty if the Boss query itself failed.
            // TimerCallbackJob compares it with the row versions right after this act.
            foodBillTimestamp = timeStamp;
            return timeStamp;
        }

        ////版 本:2017
        ////功 能: 数据上传外卖小票信息
        ////实现逻辑: 
        ////1.数据上传外卖小票信息
        ////编写时间: 2017/08/25
        private void DataUploadByXddBill(object obj,string startTime,string endTime)
        {
            // Uploads business reports and takeaway bills for the window given by startTime and
            // endTime, using the "businessreport" sync note as its own start timestamp. Both lists
            // come from one transport call and share timeStampOut, but each is sent on its own. A
            // failed report upload does not stop the takeaway upload.
            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.businessReport;
            dataUploadDebugHelper.SetBeginDateByCurItem(DataTypeByDebug.businessReport);
            dataUploadDebugHelper.SetBeginDateByCurItem(DataTypeByDebug.xddbill);

            string timeStamp = string.Empty;
            var resultModel = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "businessreport", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("获得档点信息Code:{0}", resultModel.code));
            if (resultModel.code == "0000")
            {
                if (resultModel.data != null)
                {
                    timeStamp = resultModel.data.Timestamp == null ? string.Empty : resultModel.data.Timestamp.Trim();
                }
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                string timeStampOut = null;
                List<BusinessReport> sendModelListB = null;
                List<XddBill> sendModelListX = null;
                BusinessFactory.CreateBusinessTransport() .DataUploadByXddBill(
                                                                      new DataUploadQueryModel()
                                                                      {
                                                                          Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                          Size = SystemCacheHelper.Current.UploadSize,
                                                                          TimeStamp = timeStamp,
                                                                          TimeBegin = startTime,
                                                                          TimeEnd = endTime
                                                                      }, out sendModelListB, out sendModelListX, out timeStampOut);
                // Each upload needs a non-empty list and a non-blank timeStampOut. Either list may
                // be empty while the other one is sent.
                if (sendModelListB != null && sendModelListB.Count > 0 && timeStampOut != null && timeStampOut.Trim() != "")
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("获取待上传数据,businessReportList.Count = {0}", sendModelListB.Count));                    
                    dataUploadDebugHelper.AddCall(DataTypeByDebug.businessReport);                    
                    if (BusinessFactory.CreateBusinessDataUpload().SyncBusinessReport(sendModelListB, timeStampOut).code == "0000")
                    {
                        dataUploadDebugHelper.AddDataUpdate(DataTypeByDebug.businessReport, timeStamp, sendModelListB.Count());
                        dataUploadDebugHelper.AddSuccess(DataTypeByDebug.businessReport);
                    }
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("获取待上传数据,businessReportList.Count = {0}", 0));
                    dataUploadDebugHelper.AddDataEmpty(DataTypeByDebug.businessReport);
                }
                dataType = DataTypeByDebug.xddbill;
                if (sendModelListX != null && sendModelListX.Count > 0 && timeStampOut != null && timeStampOut.Trim() != "")
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("获取待上传数据,xddBillList.Count = {0}", sendModelListX.Count));                    
                    dataUploadDebugHelper.AddCall(DataTypeByDebug.xddbill);                    
                    if (BusinessFactory.CreateBusinessDataUpload().SyncXddBill(sendModelListX, timeStampOut).code == "0000")
                    {
                        dataUploadDebugHelper.AddDataUpdate(DataTypeByDebug.xddbill, timeStamp, sendModelListX.Count());
                        dataUploadDebugHelper.AddSuccess(DataTypeByDebug.xddbill);
                    }
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("获取待上传数据,xddBillList.Count = {0}", 0));
                    dataUploadDebugHelper.AddDataEmpty(DataTypeByDebug.xddbill);
                }
            }
        }

        ////版 本:2017
        ////功 能: 数据上传外卖小账单信息
        ////实现逻辑: 
        ////1.数据上传外卖小账单信息
        ////编写时间: 2017/08/25
        private string DataUploadByXddBill0(object obj)
        {
            // Uploads open-day business reports and takeaway bills without a start timestamp: the
            // transport returns full lists plus a timestamp, which is passed on to both uploads.
            // Each list is hashed and compared with its own stored check value (businessReport and
            // xddbill0), so only a changed list is sent. The check value is stored only after a
            // "0000" result, and the method always returns null.
            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.businessReport0;
            dataUploadDebugHelper.SetBeginDateByCurItem(DataTypeByDebug.businessReport0);
            dataUploadDebugHelper.SetBeginDateByCurItem(DataTypeByDebug.xddbill0);
            string timeStamp = null;
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill0", "外卖统计上传开始");                
                List<BusinessReport> sendModelListB = null;
                List<XddBill> sendModelListX = null;
                BusinessFactory.CreateBusinessTransport() .DataUploadByXddBill0(
                                                                      new DataUploadQueryModel()
                                                                      {
                                                                          Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                          Size = SystemCacheHelper.Current.UploadSize,
                                                                      }, out sendModelListB, out sendModelListX, out timeStamp);

                // Computed even when the list is null, so a null list also gets a check value, and
                // that value can differ from the stored one.
                string dataCheckVal = DataUploadCheck.CalCheckVal(sendModelListB);
                string preCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.businessReport);
                if(dataCheckVal != preCheckVal)
                {
                    // The business-report list is sent even when empty, as long as its hash
                    // changed. The takeaway list below needs at least one record.
                    if (sendModelListB != null && sendModelListB.Count >= 0)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill0", string.Format("获取待上传数据,businessReportList-Count = {0}", sendModelListB.Count()));
                        dataUploadDebugHelper.AddCall(DataTypeByDebug.businessReport0);
                        if (BusinessFactory.CreateBusinessDataUpload().SyncBusinessReport0(sendModelListB, timeStamp).code == "0000")
                        {
                            _dataUploadCheck.SetCheck(DataUploadCheck.businessReport, dataCheckVal);
                            dataUploadDebugHelper.AddDataUpdate(DataTypeByDebug.businessReport0, "", sendModelListB.Count());
                            dataUploadDebugHelper.AddSuccess(DataTypeByDebug.businessReport0);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill0", string.Format("获取待上传数据,businessReportList-Count = {0}", 0));
                        dataUploadDebugHelper.AddDataEmpty(DataTypeByDebug.businessReport0);
                    }
                }
                dataCheckVal = DataUploadCheck.CalCheckVal(sendModelListX);
                preCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.xddbill0);
                dataType = DataTypeByDebug.xddbill0;
                if (dataCheckVal != preCheckVal)
                {
                    if (sendModelListX != null && sendModelListX.Count > 0)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill0", string.Format("获取待上传数据,xddBillList-Count = {0}", sendModelListX.Count));
                        dataUploadDebugHelper.AddCall(DataTypeByDebug.xddbill0);
                        if (BusinessFactory.CreateBusinessDataUpload().SyncXddBill0(sendModelListX, timeStamp).code == "0000")
                        {
                            _dataUploadCheck.SetCheck(DataUploadCheck.xddbill0, dataCheckVal);
                            dataUploadDebugHelper.AddDataUpdate(DataTypeByDebug.xddbill0, "", sendModelListX.Count());
                            dataUploadDebugHelper.AddSuccess(DataTypeByDebug.xddbill0);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill0", string.Format("获取待上传数据,xddBillList-Count = {0}", 0));
                        dataUploadDebugHelper.AddDataEmpty(DataTypeByDebug.xddbill0);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "日结后数据上传异常!", ex);
                dataUploadDebugHelper.SetDataError(dataType);
            }
            // Only the type held in dataType when the method ends gets its end time here:
            // xddbill0, unless an exception was thrown before that assignment.
            dataUploadDebugHelper.SetEndDateByCurItem(dataType);
            return null;
        }


        ////版 本:2017
        ////功 能: 数据上传当前日会员统计
        ////实现逻辑: 
        ////1.数据上传当前日会员统计
        ////编写时间: 2017/05/16
        private string DataUploadByVipReport(object obj)
        {
            // Same single-shop flow as DataUploadByVipInfo for the "vipreport" key, but skipped
            // like DataUploadByFoodStock when IsYZB is true. It keeps no check value, so any
            // non-empty batch with a timestamp is sent.
            if (IsYZB())
            {
                return string.Empty;
            }
            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.vipreport;
            dataUploadDebugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReport", "会员统计上传开始");               
                var resultModel = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "vipreport", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReport", string.Format("获得档点信息Code:{0}", resultModel.code));
                if (resultModel.code == "0000")
                {
                    if (resultModel.data != null)
                    {
                        timeStamp = resultModel.data.Timestamp == null ? string.Empty : resultModel.data.Timestamp.Trim();
                    }
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReport", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                    string timeStampOut = null;
                    List<VipReport> sendModelList = BusinessFactory.CreateBusinessTransport() .DataUploadByVipReport(
                                                                          new DataUploadQueryModel()
                                                                          {
                                                                              Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                              Size=SystemCacheHelper.Current.UploadSize,
                                                                              TimeStamp = timeStamp
                                                                          }, out timeStampOut);
                    if (sendModelList !=null && sendModelList.Count > 0 && timeStampOut != null && timeStampOut.Trim() != "")
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReport", string.Format("获取待上传数据,Count = {0}", sendModelList.Count));
                        dataUploadDebugHelper.AddCall(dataType);                        
                        if (BusinessFactory.CreateBusinessDataUpload() .SyncVipReport(sendModelList, timeStampOut).code == "0000")
                        {
                            dataUploadDebugHelper.AddDataUpdate(dataType,timeStamp, sendModelList.Count());
                            dataUploadDebugHelper.AddSuccess(dataType);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReport", string.Format("获取待上传数据,Count = {0}", 0));
                        dataUploadDebugHelper.AddDataEmpty(dataType);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "档案信息上传异常-DataUploadByVipReport", ex);
                dataUploadDebugHelper.SetDataError(dataType);
            }
            dataUploadDebugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }

        ////版 本:2017
        ////功 能: 集团管理者数据上传会员统计
        ////实现逻辑: 
        ////1.集团管理者数据上传会员统计
        ////编写时间: 2017/09/05
        private string DataUploadByVipReportFromHQ(object obj)
        {
            // Per-branch counterpart of DataUploadByVipReport for a main shop, built like
            // DataUploadByFoodStockFromHQ. Its check keys are vipReport, "_" and the branch id.
            if (!IsYZBMainShop())
            {
                return string.Empty;
            }
            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.vipreport;
            dataUploadDebugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReportFromHQ", "会员统计上传开始");                
                var resultBranchInfoModel = BusinessFactory.CreateBusinessBoss().GetBranchInfoList(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode));
                if (resultBranchInfoModel == null || resultBranchInfoModel.code != "0000")
                {
                    return string.Empty;
                }
                if (resultBranchInfoModel.data == null || resultBranchInfoModel.data.Count() <= 0)
                {
                    return string.Empty;
                }
                foreach (var branchInfoModel in resultBranchInfoModel.data)
                {
                    var resultModel = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "vipreport", branchInfoModel.BranchId);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReportFromHQ", string.Format("获得档点信息Code:{0}", resultModel.code));
                    if (resultModel.code == "0000")
                    {
                        timeStamp = resultModel.data == null || resultModel.data.Timestamp == null ? string.Empty : resultModel.data.Timestamp.Trim();
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReportFromHQ", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                        string timeStampOut = null;
                        List<VipReport> sendModelList = BusinessFactory.CreateHQBusinessTransport().DataUploadByVipReport(
                                                                              new HQDataUploadQueryModel()
                                                                              {
                                                                                  CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                                  BranchNo = branchInfoModel.BranchId,
                                                                                  Size = SystemCacheHelper.Current.UploadSize,
                                                                                  TimeStamp = timeStamp
                                                                              }, ref timeStampOut);
                        // The hash is compared before the emptiness test. An empty list whose hash
                        // differs from the stored one is recorded as empty without updating the
                        // check value, so it is compared again on the next pass.
                        string curCheckVal = DataUploadCheck.CalCheckVal(sendModelList);
                        string preCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.vipReport + "_" + branchInfoModel.BranchId);
                        if (curCheckVal == preCheckVal)
                        {
                            continue;
                        }
                        if (sendModelList != null && sendModelList.Count > 0 && timeStampOut != null && timeStampOut.Trim() != "")
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReportFromHQ", string.Format("获取待上传数据,Count = {0}", sendModelList.Count));                            
                            dataUploadDebugHelper.AddCall(dataType);                            
                            // The branch id goes along with the records, and the check value for
                            // that branch is stored only after a "0000" result.
                            if (BusinessFactory.CreateHQBusinessDataUpload() .SyncVipReport(sendModelList, timeStampOut, branchInfoModel.BranchId).code == "0000")
                            {
                                dataUploadDebugHelper.AddDataUpdate(dataType,timeStamp, sendModelList.Count());
                                dataUploadDebugHelper.AddSuccess(dataType);
                                _dataUploadCheck.SetCheck(DataUploadCheck.vipReport + "_" + branchInfoModel.BranchId, curCheckVal);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReportFromHQ", string.Format("获取待上传数据,Count = {0}", 0));
                            dataUploadDebugHelper.AddDataEmpty(dataType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "档案信息上传异常-DataUploadByVipReportFromHQ", ex);
                dataUploadDebugHelper.SetDataError(dataType);
            }
            dataUploadDebugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }


        /// <summary>
        /// Builds one check value for the three open-day bill lists. Each list is hashed
        /// separately, and the three results are joined in the fixed order foodbill0, foodbills0,
        /// billpay0 and hashed again. DataUploadBybill0 can then compare the whole set with a
        /// single stored value.
        /// </summary>
        private string CalCheckValByT(List<foodbill0> foodbill0List, List<foodbills0> foodbills0List, List<billpay0> billpay0List)
        {
            string foodbill0Val = DataUploadCheck.CalCheckVal(foodbill0List);
            string foodbills0Val = DataUploadCheck.CalCheckVal(foodbills0List);
            string billpay0Val = DataUploadCheck.CalCheckVal(billpay0List);
            return DataUploadCheck.CalCombineVal(new string[] { foodbill0Val, foodbills0Val,billpay0Val});
        }

        /// <summary>
        /// Uploads open-day bills in the same three-stage chain as DataUploadByBill (foodbill0,
        /// foodbills0, billpay0), but without a Boss timestamp. The transport returns full lists
        /// and a timestamp, and the combined check value decides whether anything is sent. That
        /// value is stored only after billpay0 returns "0000", so a failure at any stage makes the
        /// next pass resend all three lists. The method returns null, or empty when nothing
        /// changed.
        /// </summary>
        private string DataUploadBybill0(object obj)
        {

            WorkJobModel workJobModel = obj as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = workJobModel.Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.foodbill0;
            dataUploadDebugHelper.SetBeginDateByCurItem(DataTypeByDebug.billpay0);
            dataUploadDebugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbill0);
            dataUploadDebugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbills0);
            string timeStamp = null;
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", "日结前数据上传开始");               
                List<foodbill0>  sendModelListF = null;
                List<foodbills0> sendModelListFs = null;
                List<billpay0>   sendModelListFsP = null; 
                BusinessFactory.CreateBusinessTransport() .DataUploadBybill0(
                                                                      new DataUploadQueryModel()
                                                                      {
                                                                          Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                                                          Size = SystemCacheHelper.Current.UploadSize,
                                                                      }, out sendModelListF, out sendModelListFs, out sendModelListFsP, out timeStamp);

                string curDataCheckVal = CalCheckValByT(sendModelListF, sendModelListFs, sendModelListFsP);
                string checkVal = _dataUploadCheck.GetCheck(DataUploadCheck.foodbill0);
                // An unchanged set returns before any upload and before the end times are
                // recorded.
                if (curDataCheckVal == checkVal)
                {
                    return string.Empty;
                }

                bool isGo = false;
                KmmResultBase result1 = null;
                KmmResultBase result2 = null;                
                // Any non-null list passes, so an empty foodbill0 list is still sent when the
                // combined hash changed.
                if (sendModelListF != null && sendModelListF.Count >= 0)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbill0List-Count = {0}", sendModelListF.Count));                    
                    dataUploadDebugHelper.AddCall(DataTypeByDebug.foodbill0);                    
                    result1 = BusinessFactory.CreateBusinessDataUpload().SyncFoodBill0(sendModelListF, timeStamp);
                    if (result1.code == "0000")
                    {
                        dataUploadDebugHelper.AddDataUpdate(DataTypeByDebug.foodbill0, "", sendModelListF.Count);
                        dataUploadDebugHelper.AddSuccess(DataTypeByDebug.foodbill0);
                    }
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbill0List-Count = {0}", 0));
                    dataUploadDebugHelper.AddDataEmpty(DataTypeByDebug.foodbill0);
                    isGo = true;
                }
                dataType = DataTypeByDebug.foodbills0;
                // Unlike DataUploadByBill, there is no timestamp condition: a stage here depends
                // only on the previous result, or on isGo after a null list.
                if ((result1 != null && result1.code == "0000") || isGo)
                {
                    isGo = false;
                    if (sendModelListFs != null && sendModelListFs.Count >= 0)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbills0List-Count = {0}", sendModelListFs.Count));                        
                        dataUploadDebugHelper.AddCall(DataTypeByDebug.foodbills0);                        
                        result2 = BusinessFactory.CreateBusinessDataUpload().SyncFoodBills0(sendModelListFs, timeStamp);
                        if (result2.code == "0000")
                        {
                            dataUploadDebugHelper.AddDataUpdate(DataTypeByDebug.foodbills0, "", sendModelListFs.Count);
                            dataUploadDebugHelper.AddSuccess(DataTypeByDebug.foodbills0);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbills0List-Count = {0}", 0));
                        dataUploadDebugHelper.AddDataEmpty(DataTypeByDebug.foodbills0);
                        isGo = true;
                    }
                }
                dataType = DataTypeByDebug.billpay0;
                if ((result2 != null && result2.code == "0000") || isGo)
                {
                    isGo = false;
                    if (sendModelListFsP != null && sendModelListFsP.Count >= 0)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,billPay0List-Count = {0}", sendModelListFsP.Count));                        
                        dataUploadDebugHelper.AddCall(DataTypeByDebug.billpay0);                        
                        if (BusinessFactory.CreateBusinessDataUpload().SyncBillPay0(sendModelListFsP, timeStamp).code == "0000")
                        {
                            dataUploadDebugHelper.AddDataUpdate(DataTypeByDebug.billpay0, "", sendModelListFsP.Count);
                            dataUploadDebugHelper.AddSuccess(DataTypeByDebug.billpay0);
                            // Example: foodbill0 and foodbills0 succeed but billpay0 fails. The
                            // check value is not saved, so on the next pass the same data again
                            // differs from the stored value and all three stages are sent again.
                            _dataUploadCheck.SetCheck(DataUploadCheck.foodbill0, curDataCheckVal);
                        }
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,billPay0List-Count = {0}", 0));
                        dataUploadDebugHelper.AddDataEmpty(DataTypeByDebug.billpay0);
                        isGo = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "日结后数据上传异常!", ex);
                dataUploadDebugHelper.SetDataError(dataType);
            }
            dataUploadDebugHelper.SetEndDateByCurItem(DataTypeByDebug.billpay0);
            dataUploadDebugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbill0);
            dataUploadDebugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbills0);
            return null;
        }

        #endregion

        #region Display

        /// <summary>
        /// Runs the data-upload script through the script business and then writes
        /// MaxRowVersion.txt if needed. Both steps sit in one try, so a failing script also skips
        /// SaveMaxRowVersion, and Start continues with only a logged error.
        /// </summary>
        private void InitScript()
        {
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-InitScript", "开始");
                BusinessFactory.CreateBusinessScript().DataUploadScript();
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-InitScript", "结束");
                SaveMaxRowVersion();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "数据上传作业异常-InitScript", ex);
            }
        }


        #region 处理最大时间戳

        /// <summary>
        /// Writes the current maximum row version for the product and shop code into
        /// MaxRowVersion.txt in the application base directory. This happens only when the file
        /// does not exist yet and the shop is not a main shop. The file is therefore written once
        /// and kept across restarts, while GetMaxRowVersion reads it on every bill pass. Deleting
        /// the file makes the next Start query the value and write it again.
        /// </summary>
        private void SaveMaxRowVersion()
        {
            try
            {
                string configFile = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "MaxRowVersion.txt");
                if (!File.Exists(configFile) && !IsYZBMainShop() )
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-SaveMaxRowVersion", "开始");
                    string maxRowVersion = BusinessFactory.CreateBusinessBase().QueryMaxRowVersion(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                    // OpenOrCreate matters only if the file appears between the Exists check and
                    // this call; in that case writing starts at the beginning without truncating.
                    using (FileStream fs = File.Open(configFile, FileMode.OpenOrCreate))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.Write(maxRowVersion);
                        }
                    }
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-SaveMaxRowVersion", string.Format("结束,maxRowVersion={0}",maxRowVersion));
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "保存汇总配置信息", ex);
            }
        }

        /// <summary>
        /// Returns the number stored in MaxRowVersion.txt, or -1 when the file is missing or
        /// reading throws. int.TryParse sets result to 0 when the text does not parse, so an empty
        /// file or non-numeric text yields 0, not -1. With 0, any non-negative foodBillTimestamp
        /// passes the first comparison in TimerCallbackJob.
        /// </summary>
        private int GetMaxRowVersion()
        {
            int result = -1;
            try
            {
                string configFile = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "MaxRowVersion.txt");
                if (File.Exists(configFile))
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-GetMaxRowVersion", "开始");
                    // FileShare.ReadWrite lets the read go ahead while another handle has the file
                    // open for writing.
                    using (FileStream fs = File.Open(configFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            int.TryParse(sr.ReadToEnd(), out result);
                        }
                    }
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-SaveMaxRowVersion", string.Format("结束,maxRowVersion={0}", result));
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "获取最大时间戳", ex);
            }
            return result;
        }
        #endregion



        #region 获得天天饮食初次上传时间间隔
        /// <summary>
        /// Returns _firstTTYSTime when it differs from int.MinValue. Otherwise it asks the Boss
        /// business, using its data when the code is "0000" and the FirstTTYSUploadTime app setting
        /// when it is not. The fetched value is not stored in _firstTTYSTime here, so every call
        /// made while the sentinel holds queries again. An exception leaves the default of 60000,
        /// while a missing setting converts to 0.
        /// </summary>
        private int GetFirstTTYSTime()
        {
            int firstTime = 60000;
            // This is the same lock used by Start, Stop and ChangeTimer, so a slow Boss query here
            // delays those calls.
            lock (this)
            {
                if (_firstTTYSTime != int.MinValue)
                {
                    firstTime = _firstTTYSTime;
                }
                else
                {
                    try
                    {
                        var resultModel = BusinessFactory.CreateBusinessBoss().GetFirstTTYSUploadTime();
                        if (resultModel.code == "0000")
                        {
                            firstTime = resultModel.data;
                        }
                        else
                        {
                            firstTime = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["FirstTTYSUploadTime"]);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteEx(AllowLogType.Error, "获取天天饮食初次上传时间间隔", ex);
                    }
                }

            }
            return firstTime;
        }
        #endregion

        /// <summary>
        /// Reads the TtysCountRowVersion threshold that TimerCallbackJob uses. The default of 10000
        /// survives only when the conversion throws, as for non-numeric text. A missing setting
        /// converts to 0, and then any count reaches the threshold.
        /// </summary>
        private int GetCountRowVersion()
        {
            int rowVerCount = 10000;
            try
            {
                rowVerCount = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["TtysCountRowVersion"]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "获取天天饮食初次上传时间间隔", ex);
            }
            return rowVerCount;
        }

        /// <summary>
        /// Both checks read SystemSetConfigHelper.Current on every call, so the answer follows the
        /// current configuration. The constructor, SaveMaxRowVersion and both HQ acts depend on
        /// this result.
        /// </summary>
        private bool IsYZBMainShop()
        {
            return IsYZB() && SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType == "1";
        }

        /// <summary>
        /// A Product.Code of "1" makes the foodstock and vipreport acts of the bill job return
        /// early. It is also the first condition for IsYZBMainShop.
        /// </summary>
        private bool IsYZB()
        {
            return SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "1";
        }




        #endregion
        #region 内部类
        /// <summary>
        /// Keeps the last successfully uploaded check value for each key and computes check values.
        /// GetCheck and SetCheck lock on the instance, so the shared static instance can be used by
        /// timers running on different thread-pool threads.
        /// </summary>
        public class DataUploadCheck
        {
            /// <summary>
            /// The HQ acts combine the foodstock and vipReport names with "_" and a branch id. The
            /// other names are used as keys as they stand.
            /// </summary>
            public static readonly string foodbill0 = "foodbill0";
            public static readonly string xddbill0 = "xddbill0";
            public static readonly string businessReport = "businessReport";
            public static readonly string vipReport = "vipReport";
            public static readonly string foodstock = "foodstock";
            /// <summary>
            /// Maps each key to its last stored check value. Only GetCheck and SetCheck touch it,
            /// and only under the lock.
            /// </summary>
            private Dictionary<string, string> _checkDic = new Dictionary<string, string>();

            public DataUploadCheck()
            {
            }
            /// <summary>
            /// Adds a new key or overwrites an existing one, so storing twice for the same key
            /// keeps only the latest value.
            /// </summary>
            public void SetCheck(string key, string checkVal)
            {
                lock (this)
                {
                    if (!_checkDic.ContainsKey(key))
                    {
                        _checkDic.Add(key, checkVal);
                    }
                    else
                    {
                        _checkDic[key] = checkVal;
                    }
                }
            }

            /// <summary>
            /// Returns null for a key that has never been set, so the first comparison for that key
            /// is against null.
            /// </summary>
            public string GetCheck(string key)
            {
                string result = null;
                lock (this)
                {
                    if (_checkDic.ContainsKey(key))
                    {
                        result = _checkDic[key];
                    }
                }
                return result;
            }

            /// <summary>
            /// Serializes the value with an XmlSerializer for the static type T into memory, reads
            /// the XML back as text and returns what MD5Helper.GetMd5Hash gives for it. Equal lists
            /// of the same type produce the same text on every pass, which is what the acts
            /// compare. A new XmlSerializer is created on each call.
            /// </summary>
            public static string CalCheckVal<T>(T entity)
            {
                string result = null;
                using (MemoryStream ms = new MemoryStream())
                {
                    XmlSerializer xmlserializer = new XmlSerializer(typeof(T));
                    xmlserializer.Serialize(ms, entity);

                    // The stream must be rewound before reading; otherwise ReadToEnd would start
                    // at the end and return an empty string.
                    if (ms.Length > 0)
                    {
                        ms.Position = 0;
                    }
                    using (StreamReader sr = new StreamReader(ms))
                    {
                        result = sr.ReadToEnd();
                    }
                }
                result = MD5Helper.GetMd5Hash(result);
                return result;
            }

            /// <summary>
            /// Joins the given strings in order with no separator and returns MD5Helper.GetMd5Hash
            /// of the result. A null entry appends nothing.
            /// </summary>
            public static string CalCombineVal(string[] strs)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string str in strs)
                {
                    sb.Append(str);
                }
                return MD5Helper.GetMd5Hash(sb.ToString());
            }
        }
        #endregion
    }
}

#pragma warning restore 612
