using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Job.Interface;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// 数据上传作业
    /// </summary>
    public class HQDataUploadWorkJob : IWorkJob
    {
        /// <summary>
        /// IsStart reads this flag without the lock, while Start and Stop write it inside lock
        /// (_locker); volatile makes their latest write visible to other threads.
        /// </summary>
        private volatile bool _isStart = false;
        /// <summary>
        /// The three jobs built in the constructor. Each entry carries its name, its ordered steps
        /// and its interval in milliseconds; Start later adds its Timer and a DataUploadDebugHelper
        /// in Tag.
        /// </summary>
        private List<WorkJobModel> _workJobList = new List<WorkJobModel>();
        /// <summary>
        /// Static, so the stored fingerprints are shared by every instance and kept for the life of
        /// the process. After a restart the table is empty, so the first comparison for each key is
        /// made against null.
        /// </summary>
        private static DataUploadCheck _dataUploadCheck = new DataUploadCheck();//自身档案明细和台帐明细上传校验机制
        /// <summary>
        /// Static lock shared by all instances. It guards Start, Stop and ChangeTimer, so a timer
        /// that Stop has disposed and cleared cannot be re-armed by a callback that is still
        /// running.
        /// </summary>
        private static readonly object _locker = new object();
        /// <summary>
        /// Trimmed sync timestamp of the last branch DataUploadByBill reached, written at the end
        /// of each of its runs. The row-version check in TimerCallbackJob reads it and converts it
        /// with Convert.ToInt32.
        /// </summary>
        private string foodBillTimestamp = string.Empty;
        private int _firstTTYSTime = int.MinValue;
        /// <summary>
        /// Stays -1 until the count check in TimerCallbackJob first finds enough rows. From then on
        /// it holds the value read from MaxRowVersion.txt at that moment and is the lower bound for
        /// later count checks.
        /// </summary>
        private int _countRowVersion = -1;

        /// <summary>
        /// Holds, for each key, the fingerprint of the payload last uploaded with success, so that
        /// unchanged data can be skipped. A key is one of the prefixes below plus "_" plus a branch
        /// id; for example "foodstock" and branch "B1" give "foodstock_B1". A fingerprint is a hash
        /// of the payload's XML serialization.
        /// </summary>
        public class DataUploadCheck
        {
            /// <summary>
            /// Accessed only inside lock (this), because the three jobs run on separate timer
            /// threads and share the one static instance.
            /// </summary>
            private Dictionary<string, string> _checkDic = new Dictionary<string, string>();
            /// <summary>
            /// Key prefixes. foodbill0 keys the combined fingerprint of the foodbill0, foodbills0
            /// and billpay0 lists, and custbranch keys the branch profile that UploadShopInfo
            /// sends.
            /// </summary>
            public static readonly string foodbill0 = "foodbill0";
            public static readonly string xddbill0 = "xddbill0";
            public static readonly string businessReport = "businessReport";
            public static readonly string vipReport = "vipReport";
            public static readonly string foodstock = "foodstock";
            public static readonly string custbranch = "custbranch";

            public DataUploadCheck() { }
            /// <summary>
            /// Inserts a new key or overwrites an existing one, so each key holds only the latest
            /// fingerprint. Every caller in this class sets it only after the server returned
            /// "0000".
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
            /// Returns null for a key that has never been set.
            /// </summary>
            public string GetCheck(string key)
            {
                string val = null;
                lock (this)
                {
                    if (_checkDic.ContainsKey(key))
                    {
                        val = _checkDic[key];
                    }
                }
                return val;
            }

            /// <summary>
            /// Fingerprints any value XmlSerializer can handle. It serializes the value into memory
            /// as type T, reads the text back and hashes it with MD5Helper.GetMd5Hash. Two values
            /// with the same serialized text, such as two lists holding equal rows in the same
            /// order, get the same fingerprint.
            /// </summary>
            public static string CalCheckVal<T>(T entity)
            {
                string val = null;
                MemoryStream stream = new MemoryStream();
                // T is the static type at the call site, such as List<foodstock>, so the XML
                // layout comes from that declared type.
                XmlSerializer xmlSer = new XmlSerializer(typeof(T));
                xmlSer.Serialize(stream, entity);
                // Serialize leaves the position at the end of the written data. Without rewinding,
                // ReadToEnd would return an empty string.
                if (stream.Length > 0)
                {
                    stream.Position = 0;
                }

                // Disposing the StreamReader also disposes the MemoryStream under it.
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    val = streamReader.ReadToEnd();
                }
                // Only the hash is kept and compared; the XML text is dropped.
                val = MD5Helper.GetMd5Hash(val);
                return val;
            }
            /// <summary>
            /// Joins the parts in order with no separator and hashes the result. Changing any
            /// single part while the others stay the same always changes the joined text: a
            /// different length changes the total length, and the same length changes the text in
            /// place.
            /// </summary>
            public static string CalCombineVal(string[] strs)
            {
                StringBuilder str = new StringBuilder();
                foreach (string s in strs)
                {
                    str.Append(s);
                }
                return MD5Helper.GetMd5Hash(str.ToString());
            }

        }

        /// <summary>
        /// Builds the three jobs. Their intervals start from the NormalWorkInterval and
        /// Bill0WorkInterval app settings, and GetWorkInterval may then replace them with values
        /// from the Boss service. The branchinfo job uses a fixed 600000 ms. No timer is created
        /// here, so nothing runs until Start.
        /// </summary>
        public HQDataUploadWorkJob()
        {
            // Convert.ToInt32 returns 0 for a missing setting (null) and throws FormatException
            // for text that is not a number, which makes the constructor throw.
            int billInterval = Convert.ToInt32(ConfigurationManager.AppSettings["NormalWorkInterval"]);
            int bill0interval = Convert.ToInt32(ConfigurationManager.AppSettings["Bill0WorkInterval"]);

            // Both values are passed by ref, so any value the server returns overwrites the
            // configured one. On failure they stay as read from configuration.
            GetWorkInterval(ref billInterval, ref bill0interval);

            // Steps run in list order. DataUploadByBill is last in "bill", so foodBillTimestamp
            // already reflects this run when TimerCallbackJob checks it right after the steps.
            // Each step receives the WorkJobModel as its object argument.
            _workJobList.AddRange(new List<WorkJobModel>
            {
                new WorkJobModel{Name = "bill",Acts = new List<Func<object,string>>(){
                    this.DataUploadByVipInfo,
                    this.DataUploadByTableInfo,
                    this.DataUploadByInOutFlow,
                    this.DataUploadByFoodStock,
                    this.DataUploadByVipReport,
                    this.DataUploadByBill
                    },WorkInterval=billInterval},
                    new WorkJobModel{Name = "bill0",Acts = new List<Func<object,string>>(){
                        this.DataUploadBybill0,this.DataUploadByXddBill0
                    },WorkInterval=bill0interval},
               new WorkJobModel{Name = "branchinfo",Acts = new List<Func<object,string>>(){
                    this.UploadShopInfo
                    },WorkInterval=600000}
               });
        }

        /// <summary>
        /// Asks the Boss service for this client's and shop's job intervals. An entry with JobType
        /// "bill" or "bill0" replaces the matching ref argument, and a missing entry leaves it as
        /// it was; for example, a reply holding only bill=30000 sets billInterval to 30000 and
        /// keeps bill0interval as configured. Returns true only for reply code "0000". Exceptions,
        /// including one from a non-numeric ClientCode, are logged and the method returns false.
        /// </summary>
        private bool GetWorkInterval(ref int billInterval, ref int bill0interval)
        {
            bool result = false;
            try
            {
                KmmResult<List<JobTimeModel>> jobTimeResult = BusinessFactory.CreateBusinessBoss().GetJobTimeInfo(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                if (jobTimeResult.code == "0000")
                {
                    // Logs the configured values as they are on entry, before any override below.
                    LogWriter.Current.WriteText(AllowLogType.Debug, "获得作业时间间隔参数", string.Format("billInterval={0},bill0interval={1}", billInterval, bill0interval));
                    // FirstOrDefault takes the first match if the service returns more than one,
                    // and null if there is none.
                    JobTimeModel billInfo = jobTimeResult.data.Where(n => n.JobType == "bill").FirstOrDefault();
                    if (billInfo != null)
                    {
                        billInterval = Convert.ToInt32(billInfo.Interval);
                    }
                    JobTimeModel bill0Info = jobTimeResult.data.Where(n => n.JobType == "bill0").FirstOrDefault();
                    if (bill0Info != null)
                    {
                        // Convert.ToInt32 on a non-numeric Interval throws, and the catch below
                        // logs it. By then billInterval may already hold its server value.
                        bill0interval = Convert.ToInt32(bill0Info.Interval);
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

        /// <summary>
        /// Reads the volatile flag without taking the lock, so the value can change right after it
        /// is read.
        /// </summary>
        public bool IsStart()
        {
            return _isStart;
        }

        public void Put<T>(T model)
        {
        }

        /// <summary>
        /// Runs the upload script and the row-version setup, then creates one timer per job with
        /// due time 0, so each job fires at once on a thread-pool thread. A second call while
        /// already started only logs, but InitScript still runs, because it sits outside the lock
        /// and the flag check. Returns true in both cases.
        /// </summary>
        public bool Start()
        {
            InitScript();//初始化上传脚本

            lock (_locker)
            {
                if (!_isStart)
                {
                    foreach (var item in _workJobList)
                    {
                        // A new helper is created on every Start and stored in Tag. The callback
                        // and every step read it from there, so statistics start over after Stop
                        // and a new Start.
                        DataUploadDebugHelper helper = new DataUploadDebugHelper();
                        item.Tag = helper;
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Start", string.Format("定时器准备启动:Interval={0}", item.WorkInterval));
                        // The period given here matters only until the first callback. That
                        // callback suspends the timer and later re-arms it with period 0, so from
                        // then on each run is a one-shot that starts WorkInterval after the
                        // previous run ended. A WorkInterval of 0 re-arms with no delay.
                        item.Timer = new Timer(this.TimerCallbackJob, item, 0, item.WorkInterval);
                    }
                    _isStart = true;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Start", "定期时已经启动");
                }
            }
            return true;
        }

        /// <summary>
        /// Disposes each job's timer and clears the reference under the same lock that ChangeTimer
        /// takes, so a callback still in progress finds Timer null and cannot re-arm it. Stop does
        /// not wait for such a callback to finish. Returns true in both branches.
        /// </summary>
        public bool Stop()
        {
            lock (_locker)
            {
                if (_isStart)
                {
                    foreach (var item in _workJobList)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Stop", string.Format("定时器准备停止:Interval={0}", item.WorkInterval));
                        // Timer is null only when it was never created or was already cleared.
                        if (item.Timer != null)
                        {
                            item.Timer.Dispose();
                            item.Timer = null;
                        }
                    }
                    _isStart = false;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-Stop", "定期时尚未启动");
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the DataUploadScript business script, then records the starting row version. Any
        /// exception is logged and swallowed, so Start goes on. If the script throws,
        /// SaveMaxRowVersion is skipped; when MaxRowVersion.txt does not exist yet,
        /// GetMaxRowVersion then returns -1 and the first check stage in TimerCallbackJob is passed
        /// through.
        /// </summary>
        private void InitScript()
        {
            try
            {

                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-InitScript", "开始");
                BusinessFactory.CreateBusinessScript().DataUploadScript();
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-InitScript", "结束");
                // Runs after the script, so the maximum row version it reads comes from the store
                // as the script left it.
                SaveMaxRowVersion();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "数据上传作业异常-InitScript", ex);
            }
        }

        /// <summary>
        /// Entry point for every timer tick; state is the WorkJobModel that was given to the Timer.
        /// A run suspends the job's timer, runs all steps inside one statistics pass and then
        /// decides how to re-arm. For "bill", the row-version check only logs and updates
        /// _countRowVersion: each path through it, the catch included, re-arms with the same
        /// WorkInterval. The other jobs re-arm directly.
        /// </summary>
        private void TimerCallbackJob(object state)
        {
            WorkJobModel model = state as WorkJobModel;
            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-TimerCallbackJob", model.Name + "Job开始");

            // The helper that Start stored; every step fetches the same instance from the model.
            DataUploadDebugHelper debugHelper = model.Tag as DataUploadDebugHelper;
            if (model != null)
            {
                // A due time of Timeout.Infinite suspends the timer so the callback cannot start
                // again while this run is still uploading.
                ChangeTimer(model, Timeout.Infinite);
                // The statistics calls bracket the steps in this order: NewItemByFinish,
                // SetBeginDate, the steps, SetEndDate, OuputMsg for the log, then Clear.
                debugHelper.NewItemByFinish();
                debugHelper.SetBeginDate();

                // Steps run one after another on this thread. Each step wraps its uploads in its
                // own try/catch, so a failed upload in one step does not stop the steps after it.
                foreach (var item in model.Acts)
                {
                    item.Invoke(model);
                }
                debugHelper.SetEndDate();
                LogWriter.Current.WriteText(AllowLogType.Info, "作业记录统计信息", debugHelper.OuputMsg());
                debugHelper.Clear();
                //档案定时器--流水上传最大编号检测
                if (model.Name == "bill")
                {
                    try
                    {
                        #region 新增检测DataUpload_FoodBill最大编号是否大于本地保存配置
                        // Stage 1 compares foodBillTimestamp with the row version saved at
                        // startup. Example: the file holds 500. A timestamp of "340" is below it,
                        // so the timer is re-armed and the count check is skipped. A timestamp of
                        // "600", or a missing file (-1), goes on to stage 2.
                        bool isCheckNum = false;
                        // Returns -1 when MaxRowVersion.txt does not exist. Further on,
                        // Convert.ToInt32 throws on timestamp text that is not a number, and the
                        // catch then only re-arms.
                        int maxRowVersion = GetMaxRowVersion();
                        if (maxRowVersion == -1)
                        {
                            isCheckNum = true;
                        }
                        else if (string.IsNullOrEmpty(foodBillTimestamp) || Convert.ToInt32(foodBillTimestamp) < maxRowVersion)
                        {
                            // Also taken when foodBillTimestamp is empty, for example when no
                            // branch returned a sync note with code "0000".
                            ChangeTimer(model, model.WorkInterval);
                        }
                        else
                        {
                            isCheckNum = true;
                        }
                        LogWriter.Current.WriteText(AllowLogType.Info, "数据上传作业是否检测数量", string.Format("IsCheckNum:{0}", isCheckNum));
                        #endregion
                        #region 新增检测DataUpload_FoodBill数量是否小于TTYS配置
                        // Stage 2 treats _countRowVersion the same way. -1 (never set), or a
                        // timestamp at or above it, allows the count query; a lower timestamp only
                        // re-arms.
                        if (isCheckNum)
                        {
                            bool isSet = false;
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
                                // The threshold comes from the TtysCountRowVersion app setting.
                                // The count comes from QueryCountRowVersion for the product code
                                // and the current foodBillTimestamp, with an empty string passed
                                // when it is null.
                                int curCount = GetCountRowVersion();
                                int curNum = BusinessFactory.CreateBusinessBase().QueryCountRowVersion(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, foodBillTimestamp == null ? "" : foodBillTimestamp);
                                LogWriter.Current.WriteText(AllowLogType.Info, "数据上传作业是否检测数量", string.Format("curCount:{0},numConfig:{1}", curNum, curCount));
                                // Example: with a threshold of 10000 and 12000 rows counted,
                                // _countRowVersion takes the value from MaxRowVersion.txt, so
                                // later runs need a timestamp at or above it to query again. With
                                // 8000 rows counted, nothing changes. Both branches re-arm with
                                // the same interval.
                                if (curNum >= curCount)
                                {
                                    // If the file has been removed, GetMaxRowVersion returns -1,
                                    // which puts stage 2 back into its never-set state.
                                    _countRowVersion = GetMaxRowVersion();
                                    ChangeTimer(model, model.WorkInterval);
                                }
                                else
                                {
                                    ChangeTimer(model, model.WorkInterval);
                                }
                            }
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the check, such as one from a non-numeric timestamp or
                        // a failed count query, is logged and the timer is still re-armed, so the
                        // job keeps being scheduled.
                        LogWriter.Current.WriteEx(AllowLogType.Error, "作业定时器", ex);
                        ChangeTimer(model, model.WorkInterval);
                    }
                }
                else
                {
                    // "bill0" and "branchinfo" re-arm right after their steps.
                    ChangeTimer(model, model.WorkInterval);
                }
            }
            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-TimerCallbackJob", model.Name + "Job结束");
        }

        /// <summary>
        /// Re-arms or suspends a job's timer as a one-shot. dueTime is the delay before the next
        /// callback, period 0 means no repeat, and Timeout.Infinite suspends the timer. The change
        /// is made under the static lock and skipped when Stop has already set Timer to null.
        /// </summary>
        private void ChangeTimer(WorkJobModel model, int dueTime)
        {
            lock (_locker)
            {
                if (model.Timer != null)
                {
                    model.Timer.Change(dueTime, 0);
                }
            }
        }

        private int GetFirstTTYSTime()
        {
            int time = 60000;
            lock (this)
            {
                if (_firstTTYSTime != int.MinValue)
                {
                    time = _firstTTYSTime;
                }
                else
                {
                    try
                    {
                        KmmResult<int> result = BusinessFactory.CreateBusinessBoss().GetFirstTTYSUploadTime();
                        if (result.code == "0000")
                        {
                            time = result.data;
                        }
                        else
                        {
                            time = Convert.ToInt32(ConfigurationManager.AppSettings["FirstTTYSUploadTime"]);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteEx(AllowLogType.Error, "获取天天饮食初次上传时间间隔", ex);
                    }
                }
            }
            return time;
        }


        /// <summary>
        /// Uploads foodbill0, foodbills0 and billpay0 rows for every HQ branch. There is no sync
        /// timestamp here: the transport returns the current lists and maxTimeStamp, and a combined
        /// fingerprint of the three lists decides whether anything is sent. The uploads are
        /// chained: foodbills0 goes only if foodbill0 succeeded or its list was null, and billpay0
        /// only if foodbills0 succeeded or its list was null. The fingerprint is stored only when
        /// billpay0 succeeds, so a failure at any stage retries the chain on the next run.
        /// </summary>
        private string DataUploadBybill0(object obj)
        {
            DataUploadDebugHelper debugHelper = (obj as WorkJobModel).Tag as DataUploadDebugHelper;
            // dataType tracks the stage in progress, so the catch marks the right type as failed.
            DataTypeByDebug dataType = DataTypeByDebug.foodbill0;
            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.billpay0);
            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbill0);
            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbills0);
            // Declared outside the branch loop and passed by ref, so each branch's transport call
            // receives the value the previous branch left.
            string maxTimeStamp = null;

            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", "日结前数据上传开始");

                IEnumerable<BranchInfoModel> branchList = BusinessFactory.CreateBusinessBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
                // A null or empty branch list ends the step at once with an empty string.
                if (branchList == null || branchList.Count() <= 0) return string.Empty;
                foreach (var b in branchList)
                {
                    List<foodbill0> foodbill0List = null;
                    List<foodbills0> foodbills0List = null;
                    List<billpay0> billpay0List = null;

                    // Fills the three lists and maxTimeStamp for one branch through ref arguments.
                    // Size is taken from SystemCacheHelper.Current.UploadSize.
                    BusinessFactory.CreateHQBusinessTransport().DataUploadBybill0(new HQDataUploadQueryModel() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), BranchNo = b.BranchId, Size = SystemCacheHelper.Current.UploadSize }, ref foodbill0List, ref foodbills0List, ref billpay0List, ref maxTimeStamp);

                    string checkVal = CalCheckValByT(foodbill0List, foodbills0List, billpay0List);
                    // The fingerprint stored under "foodbill0_" plus the branch id; null for a
                    // branch with no upload yet since the process started.
                    string lastCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.foodbill0 + "_" + b.BranchId);

                    // Equal fingerprints mean the three lists serialize exactly as they did at
                    // this branch's last fully successful upload, so nothing is sent and nothing
                    // is recorded as empty.
                    if (checkVal != lastCheckVal)
                    {
                        bool isDataNull = false;
                        KmmResultBase fbRes = null;
                        KmmResultBase fbsRes = null;
                        // Any non-null list is uploaded, even an empty one. Only a null list
                        // counts as empty and lets the next stage run.
                        if (foodbill0List != null && foodbill0List.Count >= 0)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbill0List-Count = {0}", foodbill0List.Count));
                            debugHelper.AddCall(DataTypeByDebug.foodbill0);
                            // The rows are sent with maxTimeStamp and the branch id; a result code
                            // of "0000" is treated as success.
                            fbRes = BusinessFactory.CreateHQBusinessDataUpload().SyncFoodBill0(foodbill0List, maxTimeStamp, b.BranchId);
                            if (fbRes.code == "0000")
                            {
                                debugHelper.AddDataUpdate(DataTypeByDebug.foodbill0, "", foodbill0List.Count);
                                debugHelper.AddSuccess(DataTypeByDebug.foodbill0);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbill0List-Count = {0}", 0));
                            debugHelper.AddDataEmpty(DataTypeByDebug.foodbill0);
                            isDataNull = true;
                        }

                        dataType = DataTypeByDebug.foodbills0;
                        // Example: the foodbill0 upload returns a code other than "0000". fbRes is
                        // then non-null and failed and isDataNull is false, so both foodbills0 and
                        // billpay0 are skipped for this branch.
                        if ((fbRes != null && fbRes.code == "0000") || isDataNull)
                        {
                            // Reset so that a null foodbills0 list, not the earlier null foodbill0
                            // list, decides whether billpay0 runs.
                            isDataNull = false;
                            if (foodbills0List != null && foodbills0List.Count >= 0)
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbills0List-Count = {0}", foodbills0List.Count));
                                debugHelper.AddCall(DataTypeByDebug.foodbills0);
                                fbsRes = BusinessFactory.CreateHQBusinessDataUpload().SyncFoodBills0(foodbills0List, maxTimeStamp, b.BranchId);
                                if (fbsRes.code == "0000")
                                {
                                    debugHelper.AddDataUpdate(DataTypeByDebug.foodbills0, "", foodbills0List.Count);
                                    debugHelper.AddSuccess(DataTypeByDebug.foodbills0);
                                }
                            }
                            else
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadBybill0", string.Format("获取待上传数据,foodbills0List-Count = {0}", 0));
                                debugHelper.AddDataEmpty(DataTypeByDebug.foodbills0);
                                isDataNull = true;
                            }
                        }

                        dataType = DataTypeByDebug.billpay0;
                        if ((fbsRes != null && fbsRes.code == "0000") || isDataNull)
                        {
                            isDataNull = false;
                            if (billpay0List != null && billpay0List.Count >= 0)
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill0", string.Format("获取待上传数据,billPay0List-Count = {0}", billpay0List.Count));
                                debugHelper.AddCall(DataTypeByDebug.billpay0);
                                KmmResultBase billpay0Res = BusinessFactory.CreateHQBusinessDataUpload().SyncBillPay0(billpay0List, maxTimeStamp, b.BranchId);
                                if (billpay0Res.code == "0000")
                                {
                                    debugHelper.AddDataUpdate(DataTypeByDebug.billpay0, "", billpay0List.Count);
                                    debugHelper.AddSuccess(DataTypeByDebug.billpay0);

                                    // The one place in this method where the fingerprint is saved;
                                    // it needs all three earlier conditions to hold.
                                    _dataUploadCheck.SetCheck(DataUploadCheck.foodbill0 + "_" + b.BranchId, checkVal);
                                }
                            }
                            else
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill0", string.Format("获取待上传数据,billPay0List-Count = {0}", 0));
                                debugHelper.AddDataEmpty(DataTypeByDebug.billpay0);
                                isDataNull = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One try covers the whole branch loop, so an exception stops the remaining
                // branches for this run and marks the stage held in dataType as failed.
                LogWriter.Current.WriteEx(AllowLogType.Error, "日结后数据上传异常!", ex);
                debugHelper.SetDataError(dataType);
            }

            // The three per-type end stamps are set after the loop, also after an exception.
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.billpay0);
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbill0);
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbills0);
            return null;
        }

        /// <summary>
        /// Uploads foodbill, foodbills and billpay rows newer than each branch's "foodbill" sync
        /// timestamp from the Boss service, and runs DataUploadByXddBill over the same window.
        /// Branches whose sync-note reply is not "0000" are skipped. Uploads are chained as in
        /// DataUploadBybill0 but also need a non-null maxTimeStamp. After billpay succeeds, the
        /// sync note is read again and its timestamp is saved locally for that branch.
        /// </summary>
        private string DataUploadByBill(object obj)
        {
            DataUploadDebugHelper debugHelper = (obj as WorkJobModel).Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.foodbill;
            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.billpay);
            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbill);
            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.foodbills);
            // Holds the timestamp of the last branch whose reply was "0000"; it stays empty if
            // there is none.
            string timeStamp = "";

            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", "日结后数据上传开始");

                IEnumerable<BranchInfoModel> branchList = BusinessFactory.CreateBusinessBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
                if (branchList == null || branchList.Count() <= 0) return string.Empty;
                foreach (var b in branchList)
                {
                    // Each branch gets its own sync-note call, so one branch's reply does not
                    // affect another's window.
                    KmmResult<custsyncnotes> branchSyncResult = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "foodbill", b.BranchId);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获得档点信息Code:{0}", branchSyncResult.code));

                    string branchTimeStamp = "";
                    if (branchSyncResult.code == "0000")
                    {
                        // A missing note or timestamp becomes the empty string; any other value is
                        // trimmed. The result is both the query's lower bound and the start of the
                        // XddBill window.
                        branchTimeStamp = branchSyncResult.data == null || branchSyncResult.data.Timestamp == null ? string.Empty : branchSyncResult.data.Timestamp.Trim();
                        timeStamp = branchTimeStamp;
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("档点信息时间戳timeStamp:{0}", branchTimeStamp));

                        string maxTimeStamp = null;
                        List<foodbill> foodbillList = null;
                        List<foodbills> foodbillsList = null;
                        List<billpay> billPayList = null;

                        // Returns the rows after branchTimeStamp and their highest timestamp in
                        // maxTimeStamp. When maxTimeStamp comes back null, foodbill is recorded as
                        // empty and the two chained uploads below are skipped.
                        BusinessFactory.CreateHQBusinessTransport().DataUploadByBill(new HQDataUploadQueryModel() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), BranchNo = b.BranchId, Size = SystemCacheHelper.Current.UploadSize, TimeStamp = branchTimeStamp }, ref foodbillList, ref foodbillsList, ref billPayList, ref maxTimeStamp);

                        // Runs before the foodbill uploads and whatever their outcome, with
                        // branchTimeStamp to maxTimeStamp as its window. It has no catch of its
                        // own, so its exceptions end this whole step through the catch below.
                        DataUploadByXddBill(obj, b.BranchId, branchTimeStamp, maxTimeStamp);

                        bool isDataNull = false;
                        KmmResultBase fbRes = null;
                        KmmResultBase fbsRes = null;
                        // Unlike the chained checks after it, this first stage counts a null
                        // maxTimeStamp as the empty case.
                        if (foodbillList != null && foodbillList.Count >= 0 && maxTimeStamp != null)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillList-Count = {0}", foodbillList.Count));
                            debugHelper.AddCall(DataTypeByDebug.foodbill);
                            fbRes = BusinessFactory.CreateHQBusinessDataUpload().SyncFoodBill(foodbillList, maxTimeStamp, b.BranchId);
                            if (fbRes.code == "0000")
                            {
                                debugHelper.AddDataUpdate(DataTypeByDebug.foodbill, branchTimeStamp, foodbillList.Count);
                                debugHelper.AddSuccess(DataTypeByDebug.foodbill);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillList-Count = {0}", 0));
                            debugHelper.AddDataEmpty(DataTypeByDebug.foodbill);
                            isDataNull = true;
                        }

                        dataType = DataTypeByDebug.foodbills;
                        // foodbills runs only when foodbill succeeded or was recorded empty, and
                        // maxTimeStamp is known.
                        if (((fbRes != null && fbRes.code == "0000") || isDataNull) && maxTimeStamp != null)
                        {
                            isDataNull = false;
                            if (foodbillsList != null && foodbillsList.Count >= 0)
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillsList-Count = {0}", foodbillsList.Count));
                                debugHelper.AddCall(DataTypeByDebug.foodbills);
                                fbsRes = BusinessFactory.CreateHQBusinessDataUpload().SyncFoodBills(foodbillsList, maxTimeStamp, b.BranchId);
                                if (fbsRes.code == "0000")
                                {
                                    debugHelper.AddDataUpdate(DataTypeByDebug.foodbills, branchTimeStamp, foodbillsList.Count);
                                    debugHelper.AddSuccess(DataTypeByDebug.foodbills);
                                }
                            }
                            else
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,foodbillsList-Count = {0}", 0));
                                debugHelper.AddDataEmpty(DataTypeByDebug.foodbills);
                                isDataNull = true;
                            }
                        }

                        dataType = DataTypeByDebug.billpay;
                        // billpay runs only when foodbills succeeded or its list was null, and
                        // maxTimeStamp is known.
                        if (((fbsRes != null && fbsRes.code == "0000") || isDataNull) && maxTimeStamp != null)
                        {
                            isDataNull = false;
                            if (billPayList != null && billPayList.Count >= 0)
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,billPayList-Count = {0}", billPayList.Count));
                                debugHelper.AddCall(DataTypeByDebug.billpay);
                                KmmResultBase billpayRes = BusinessFactory.CreateHQBusinessDataUpload().SyncBillPay(billPayList, maxTimeStamp, b.BranchId);
                                if (billpayRes.code == "0000")
                                {
                                    debugHelper.AddDataUpdate(DataTypeByDebug.billpay, branchTimeStamp, billPayList.Count);
                                    debugHelper.AddSuccess(DataTypeByDebug.billpay);
                                    // The note is fetched again once all three uploads have
                                    // succeeded. The timestamp InsertUpdateRowVersionTimestamp
                                    // stores is therefore the one this second call returns, not
                                    // branchTimeStamp.
                                    KmmResult<custsyncnotes> branchSyncResult2 = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "foodbill", b.BranchId);
                                    if (branchSyncResult2.code == "0000")
                                    {
                                        //档点明细上传成功后更新本地最大流水号
                                        BusinessFactory.CreateBusinessBase().InsertUpdateRowVersionTimestamp(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, b.BranchId, branchSyncResult2.data.Timestamp);
                                    }
                                }
                            }
                            else
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBill", string.Format("获取待上传数据,billPayList-Count = {0}", 0));
                                debugHelper.AddDataEmpty(DataTypeByDebug.billpay);
                                isDataNull = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "日结后数据上传异常-DataUploadByBill", ex);
                debugHelper.SetDataError(dataType);
            }
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.billpay);
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbill);
            debugHelper.SetEndDateByCurItem(DataTypeByDebug.foodbills);
            // Set after the catch, so it is updated even when a branch failed. The early return
            // for an empty branch list skips this line, and the previous value stays.
            foodBillTimestamp = timeStamp;
            return timeStamp;
        }
        /// <summary>
        /// Uploads stock rows newer than each branch's "foodstock" sync timestamp, but only when
        /// their fingerprint differs from the one stored under "foodstock_" plus the branch id
        /// after the last success. For product code "25", the shop code is used as the only branch
        /// id instead of the HQ branch list.
        /// </summary>
        private string DataUploadByFoodStock(object obj)
        {
            DataUploadDebugHelper debugHelper = (obj as WorkJobModel).Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.foodstock;
            debugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";

            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", "实时库存上传开始");

                IEnumerable<BranchInfoModel> branchList = null;

                //产品25当作一个档点处理
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "25")
                {
                    // A one-entry list holding just the shop code as BranchId; no other branch
                    // fields are set.
                    List<BranchInfoModel> shopInfo = new List<BranchInfoModel>();
                    shopInfo.Add(new BranchInfoModel()
                    {
                        BranchId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                    });

                    branchList = shopInfo;
                }
                else
                {
                    branchList = BusinessFactory.CreateBusinessBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
                }

                // Also reached for product "25", where the list always holds one entry, so the
                // early return cannot happen there.
                if (branchList == null || branchList.Count() <= 0) return string.Empty;
                foreach (var b in branchList)
                {
                    KmmResult<custsyncnotes> branchSyncResult = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "foodstock", b.BranchId);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获得档点信息Code:{0}", branchSyncResult.code));
                    // A reply other than "0000" skips this branch without any statistics entry.
                    if (branchSyncResult.code == "0000")
                    {
                        timeStamp = branchSyncResult.data == null || branchSyncResult.data.Timestamp == null ? string.Empty : branchSyncResult.data.Timestamp.Trim();
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));

                        string maxTimeStamp = null;
                        // Returns the rows after timeStamp and their highest timestamp in
                        // maxTimeStamp.
                        List<foodstock> foodstockList = BusinessFactory.CreateHQBusinessTransport().DataUploadByFoodStock(new HQDataUploadQueryModel() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), BranchNo = b.BranchId, Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp }, ref maxTimeStamp);

                        //校验上传内容是否一致，一致则不上传
                        string checkVal = DataUploadCheck.CalCheckVal(foodstockList);
                        // The fingerprint is computed from whatever the transport returned, a null
                        // list included.
                        string lastCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.foodstock + "_" + b.BranchId);
                        // Unchanged data produces no upload and no empty record for this branch.
                        if (checkVal != lastCheckVal)
                        {
                            // Needs a non-null list, which may be empty, and a non-blank
                            // maxTimeStamp.
                            if (foodstockList != null && foodstockList.Count >= 0 && maxTimeStamp != null && maxTimeStamp.Trim() != "")
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", foodstockList.Count));
                                debugHelper.AddCall(dataType);
                                KmmResultBase fsRes = BusinessFactory.CreateHQBusinessDataUpload().SyncFoodStock(foodstockList, maxTimeStamp, b.BranchId);
                                if (fsRes.code == "0000")
                                {
                                    debugHelper.AddDataUpdate(dataType, timeStamp, foodstockList.Count());
                                    debugHelper.AddSuccess(dataType);
                                    // Stored only on success, so a failed upload is retried on the
                                    // next run even when the data is unchanged.
                                    _dataUploadCheck.SetCheck(DataUploadCheck.foodstock + "_" + b.BranchId, checkVal);
                                }
                            }
                            else
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", 0));
                                debugHelper.AddDataEmpty(dataType);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "实时库存上传异常-DataUploadByFoodStock", ex);
                debugHelper.SetDataError(dataType);
            }


            debugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }

        /// <summary>
        /// Uploads inoutflow rows newer than each HQ branch's "inoutflow" sync timestamp. Product
        /// code "25" skips the whole step, before any statistics stamp. No fingerprint is used: an
        /// upload needs at least one row and a non-blank maxTimeStamp. The value returned is the
        /// timestamp of the last branch with a "0000" reply.
        /// </summary>
        private string DataUploadByInOutFlow(object obj)
        {
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "25") return string.Empty;

            DataUploadDebugHelper debugHelper = (obj as WorkJobModel).Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.inoutflow;
            debugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";

            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", "出入款上传开始");

                // A null or empty branch list returns before the end stamp below is set.
                IEnumerable<BranchInfoModel> branchList = BusinessFactory.CreateBusinessBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
                if (branchList == null || branchList.Count() <= 0) return string.Empty;
                foreach (var b in branchList)
                {
                    KmmResult<custsyncnotes> branchSyncResult = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "inoutflow", b.BranchId);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("获得档点信息Code:{0}", branchSyncResult.code));
                    if (branchSyncResult.code == "0000")
                    {
                        timeStamp = branchSyncResult.data == null || branchSyncResult.data.Timestamp == null ? string.Empty : branchSyncResult.data.Timestamp.Trim();
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));

                        string maxTimeStamp = null;
                        List<inoutflow> inoutflowList = BusinessFactory.CreateHQBusinessTransport().DataUploadByInOutFlow(new HQDataUploadQueryModel() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), BranchNo = b.BranchId, Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp }, ref maxTimeStamp);
                        // An empty list or a blank maxTimeStamp is recorded as empty. An upload
                        // that returns a code other than "0000" is counted only by AddCall, with
                        // no success entry.
                        if (inoutflowList != null && inoutflowList.Count > 0 && maxTimeStamp != null && maxTimeStamp.Trim() != "")
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("获取待上传数据,Count = {0}", inoutflowList.Count));
                            debugHelper.AddCall(dataType);
                            KmmResultBase fsRes = BusinessFactory.CreateHQBusinessDataUpload().SyncInoutFlow(inoutflowList, maxTimeStamp, b.BranchId);
                            if (fsRes.code == "0000")
                            {
                                debugHelper.AddDataUpdate(dataType, timeStamp, inoutflowList.Count());
                                debugHelper.AddSuccess(dataType);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByInOutFlow", string.Format("获取待上传数据,Count = {0}", 0));
                            debugHelper.AddDataEmpty(dataType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "出入款上传异常!", ex);
                debugHelper.SetDataError(dataType);
            }


            debugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }

        /// <summary>
        /// Follows the same flow as DataUploadByInOutFlow, for tableinfo rows and the "tableinfo"
        /// sync timestamp, but with no product-code exception. For each branch it reads the sync
        /// note, queries the rows after its timestamp, and uploads when there is at least one row
        /// and a non-blank maxTimeStamp.
        /// </summary>
        private string DataUploadByTableInfo(object obj)
        {
            DataUploadDebugHelper debugHelper = (obj as WorkJobModel).Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.tableinfo;
            debugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";

            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", "台位信息上传开始");

                IEnumerable<BranchInfoModel> branchList = BusinessFactory.CreateBusinessBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
                if (branchList == null || branchList.Count() <= 0) return string.Empty;
                foreach (var b in branchList)
                {
                    KmmResult<custsyncnotes> branchSyncResult = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "tableinfo", b.BranchId);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("获得档点信息Code:{0}", branchSyncResult.code));
                    if (branchSyncResult.code == "0000")
                    {
                        // A null note or timestamp gives an empty lower bound for the query.
                        timeStamp = branchSyncResult.data == null || branchSyncResult.data.Timestamp == null ? string.Empty : branchSyncResult.data.Timestamp.Trim();
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));

                        string maxTimeStamp = null;
                        List<tableinfo> tableinfoList = BusinessFactory.CreateHQBusinessTransport().DataUploadByTableInfo(new HQDataUploadQueryModel() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), BranchNo = b.BranchId, Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp }, ref maxTimeStamp);
                        // The server's sync timestamp, not maxTimeStamp, goes into the statistics
                        // below; maxTimeStamp is only sent with the rows.
                        if (tableinfoList != null && tableinfoList.Count > 0 && maxTimeStamp != null && maxTimeStamp.Trim() != "")
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("获取待上传数据,Count = {0}", tableinfoList.Count));
                            debugHelper.AddCall(dataType);
                            KmmResultBase fsRes = BusinessFactory.CreateHQBusinessDataUpload().SyncTableInfo(tableinfoList, maxTimeStamp, b.BranchId);
                            if (fsRes.code == "0000")
                            {
                                debugHelper.AddDataUpdate(dataType, timeStamp, tableinfoList.Count());
                                debugHelper.AddSuccess(dataType);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByTableInfo", string.Format("获取待上传数据,Count = {0}", 0));
                            debugHelper.AddDataEmpty(dataType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "台位信息上传异常-DataUploadByTableInfo!", ex);
                debugHelper.SetDataError(dataType);
            }

            debugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }

        /// <summary>
        /// Follows the same per-branch flow for vipinfo rows, using the "vipinfo" sync timestamp.
        /// It runs first in the "bill" job.
        /// </summary>
        private string DataUploadByVipInfo(object obj)
        {
            DataUploadDebugHelper debugHelper = (obj as WorkJobModel).Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.vipinfo;
            debugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";

            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", "档案信息上传开始");

                IEnumerable<BranchInfoModel> branchList = BusinessFactory.CreateBusinessBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
                if (branchList == null || branchList.Count() <= 0) return string.Empty;

                foreach (var b in branchList)
                {
                    KmmResult<custsyncnotes> branchSyncResult = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "vipinfo", b.BranchId);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("获得档点信息Code:{0}", branchSyncResult.code));
                    if (branchSyncResult.code == "0000")
                    {
                        // The timestamp is trimmed before use, so stray spaces from the service do
                        // not reach the query.
                        timeStamp = branchSyncResult.data == null || branchSyncResult.data.Timestamp == null ? string.Empty : branchSyncResult.data.Timestamp.Trim();
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));

                        string maxTimeStamp = null;
                        List<vipinfo> vipinfoList = BusinessFactory.CreateHQBusinessTransport().DataUploadByVipInfo(new HQDataUploadQueryModel() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), BranchNo = b.BranchId, Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp }, ref maxTimeStamp);
                        // At least one row is needed, so an empty list is recorded as empty and
                        // not sent.
                        if (vipinfoList != null && vipinfoList.Count > 0 && maxTimeStamp != null && maxTimeStamp.Trim() != "")
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("获取待上传数据,Count = {0}", vipinfoList.Count));
                            debugHelper.AddCall(dataType);
                            KmmResultBase fsRes = BusinessFactory.CreateHQBusinessDataUpload().SyncVipInfo(vipinfoList, maxTimeStamp, b.BranchId);
                            if (fsRes.code == "0000")
                            {
                                debugHelper.AddDataUpdate(dataType, timeStamp, vipinfoList.Count());
                                debugHelper.AddSuccess(dataType);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipInfo", string.Format("获取待上传数据,Count = {0}", 0));
                            debugHelper.AddDataEmpty(dataType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "档案信息上传异常-DataUploadByVipInfo", ex);
                debugHelper.SetDataError(dataType);
            }

            debugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }

        /// <summary>
        /// Uploads business report and xddbill rows for one branch. DataUploadByBill calls it with
        /// startTime set to that branch's foodbill timestamp and endTime set to the maxTimeStamp
        /// its foodbill query returned. The lower bound of the query itself is the branch's
        /// "businessreport" sync timestamp. The two lists are uploaded independently of each other,
        /// each needing at least one row and a non-blank maxTimeStamp.
        /// </summary>
        private void DataUploadByXddBill(object obj, string branchNo, string startTime, string endTime)
        {
            DataUploadDebugHelper debugHelper = (obj as WorkJobModel).Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.businessReport;
            debugHelper.SetBeginDateByCurItem(dataType);
            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.xddbill);

            string timeStamp = string.Empty;

            // A reply other than "0000" skips both uploads for this branch.
            KmmResult<custsyncnotes> branchSyncResult = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "businessreport", branchNo);
            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("获得档点信息Code:{0}", branchSyncResult.code));
            if (branchSyncResult.code == "0000")
            {

                timeStamp = branchSyncResult.data == null || branchSyncResult.data.Timestamp == null ? string.Empty : branchSyncResult.data.Timestamp.Trim();
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));

                string maxTimeStamp = null;
                List<BusinessReport> businessReportList = null;
                List<XddBill> xddBillList = null;

                // TimeBegin and TimeEnd pass the foodbill window, alongside TimeStamp from this
                // method's own sync note.
                BusinessFactory.CreateHQBusinessTransport().DataUploadByXddBill(new HQDataUploadQueryModel() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), BranchNo = branchNo, Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp, TimeBegin = startTime, TimeEnd = endTime }, ref businessReportList, ref xddBillList, ref maxTimeStamp);
                // maxTimeStamp here is the one this query returned, and both uploads use it.
                if (businessReportList != null && businessReportList.Count > 0 && maxTimeStamp != null && maxTimeStamp.Trim() != "")
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("获取待上传数据{1},businessReportList.Count = {0}", businessReportList.Count, branchNo));
                    debugHelper.AddCall(dataType);
                    KmmResultBase resbr = BusinessFactory.CreateHQBusinessDataUpload().SyncBusinessReport(businessReportList, maxTimeStamp, branchNo);
                    if (resbr.code == "0000")
                    {
                        debugHelper.AddDataUpdate(dataType, timeStamp, businessReportList.Count());
                        debugHelper.AddSuccess(dataType);
                    }
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", "获取待上传数据,无");
                    debugHelper.AddDataEmpty(dataType);
                }
                // The xddbill upload does not depend on the business report result.
                dataType = DataTypeByDebug.xddbill;
                if (xddBillList != null && xddBillList.Count > 0 && maxTimeStamp != null && maxTimeStamp.Trim() != "")
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("获取待上传数据{1},xddBillList.Count = {0}", xddBillList.Count, branchNo));
                    debugHelper.AddCall(dataType);
                    KmmResultBase resxl = BusinessFactory.CreateHQBusinessDataUpload().SyncXddBill(xddBillList, maxTimeStamp, branchNo);
                    if (resxl.code == "0000")
                    {
                        debugHelper.AddDataUpdate(dataType, timeStamp, xddBillList.Count());
                        debugHelper.AddSuccess(dataType);
                    }
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill", string.Format("获取待上传数据,xddBillList.Count = {0}", 0));
                    debugHelper.AddDataEmpty(dataType);
                }
            }
        }

        /// <summary>
        /// Uploads business report and xddbill0 lists for each HQ branch, with no sync timestamp.
        /// Each list has its own fingerprint key, "businessReport_" or "xddbill0_" plus the branch
        /// id, and is sent only when it has changed; the fingerprint is stored only on success. A
        /// non-null business report list is sent even when empty, while xddbill0 needs at least one
        /// row. Returns null after the loop.
        /// </summary>
        private string DataUploadByXddBill0(object obj)
        {
            DataUploadDebugHelper debugHelper = (obj as WorkJobModel).Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.businessReport0;
            debugHelper.SetBeginDateByCurItem(dataType);
            debugHelper.SetBeginDateByCurItem(DataTypeByDebug.xddbill0);
            // Shared across branches through the ref argument, as in DataUploadBybill0.
            string maxTimeStamp = null;
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill0", "外卖统计上传开始");
                IEnumerable<BranchInfoModel> branchList = BusinessFactory.CreateBusinessBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
                if (branchList == null || branchList.Count() <= 0) return string.Empty;
                foreach (var b in branchList)
                {
                    List<BusinessReport> businessReportList = null;
                    List<XddBill> xddBillList = null;

                    // Fills both lists and maxTimeStamp for one branch through ref arguments.
                    BusinessFactory.CreateHQBusinessTransport().DataUploadByXddBill0(new HQDataUploadQueryModel() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), BranchNo = b.BranchId, Size = SystemCacheHelper.Current.UploadSize }, ref businessReportList, ref xddBillList, ref maxTimeStamp);

                    // Computed before the null check, so a null list also gets a fingerprint; when
                    // it equals the stored one, nothing is logged.
                    string checkVal = DataUploadCheck.CalCheckVal(businessReportList);
                    string lastCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.businessReport + "_" + b.BranchId);

                    if (checkVal != lastCheckVal)
                    {
                        // Any non-null list, an empty one included, is uploaded.
                        if (businessReportList != null && businessReportList.Count >= 0)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill0", string.Format("获取待上传数据{1},businessReportList0-Count = {0}", businessReportList.Count, b.BranchId));
                            debugHelper.AddCall(DataTypeByDebug.businessReport0);
                            KmmResultBase resBR = BusinessFactory.CreateHQBusinessDataUpload().SyncBusinessReport0(businessReportList, maxTimeStamp, b.BranchId);
                            if (resBR.code == "0000")
                            {
                                _dataUploadCheck.SetCheck(DataUploadCheck.businessReport + "_" + b.BranchId, checkVal);
                                debugHelper.AddDataUpdate(DataTypeByDebug.businessReport0, "", businessReportList.Count());
                                debugHelper.AddSuccess(DataTypeByDebug.businessReport0);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill0", "获取待上传数据,无");
                            debugHelper.AddDataEmpty(DataTypeByDebug.businessReport0);
                        }
                    }

                    checkVal = DataUploadCheck.CalCheckVal(xddBillList);
                    lastCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.xddbill0 + "_" + b.BranchId);
                    // From here on the catch marks xddbill0 as the failed type, including during
                    // the business report stage of later branches.
                    dataType = DataTypeByDebug.xddbill0;
                    if (checkVal != lastCheckVal)
                    {
                        // Needs at least one row, unlike the business report upload above.
                        if (xddBillList != null && xddBillList.Count > 0)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill0", string.Format("获取待上传数据{1},xddBillList-Count = {0}", xddBillList.Count, b.BranchId));
                            debugHelper.AddCall(dataType);
                            KmmResultBase resXB = BusinessFactory.CreateHQBusinessDataUpload().SyncXddBill0(xddBillList, maxTimeStamp, b.BranchId);
                            if (resXB.code == "0000")
                            {
                                _dataUploadCheck.SetCheck(DataUploadCheck.xddbill0 + "_" + b.BranchId, checkVal);
                                debugHelper.AddDataUpdate(dataType, "", xddBillList.Count);
                                debugHelper.AddSuccess(dataType);
                            }
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByXddBill0", "获取待上传数据,无");
                            debugHelper.AddDataEmpty(dataType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "日结后数据上传异常!", ex);
                debugHelper.SetDataError(dataType);
            }
            debugHelper.SetEndDateByCurItem(dataType);
            return null;
        }

        /// <summary>
        /// Uploads VipReport rows newer than each branch's "vipreport" sync timestamp, gated by a
        /// fingerprint stored under "vipReport_" plus the branch id. An upload needs at least one
        /// row and a non-blank maxTimeStamp, and the fingerprint is updated only after a "0000"
        /// reply.
        /// </summary>
        private string DataUploadByVipReport(object obj)
        {
            DataUploadDebugHelper debugHelper = (obj as WorkJobModel).Tag as DataUploadDebugHelper;
            DataTypeByDebug dataType = DataTypeByDebug.vipreport;
            debugHelper.SetBeginDateByCurItem(dataType);
            string timeStamp = "";

            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReport", "会员统计上传开始");

                // ToList makes a list that can be changed, so the product "25" entry can be added
                // below.
                List<BranchInfoModel> branchList = BusinessFactory.CreateBusinessBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code).ToList();
                if (branchList == null || branchList.Count() <= 0) return string.Empty;

                //产品25当作一个档点处理
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "25")
                {
                    // Added after the emptiness check, so the shop code is included only when HQ
                    // returned at least one branch. For product "25" it is then processed together
                    // with the HQ branches.
                    branchList.Add(new BranchInfoModel()
                    {
                        BranchId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                    });
                }

                foreach (var b in branchList)
                {
                    KmmResult<custsyncnotes> branchSyncResult = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "vipreport", b.BranchId);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReport", string.Format("获得档点信息Code:{0}", branchSyncResult.code));
                    if (branchSyncResult.code == "0000")
                    {
                        timeStamp = branchSyncResult.data == null || branchSyncResult.data.Timestamp == null ? string.Empty : branchSyncResult.data.Timestamp.Trim();
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReport", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));

                        string maxTimeStamp = null;
                        List<VipReport> vipReportList = BusinessFactory.CreateHQBusinessTransport().DataUploadByVipReport(new HQDataUploadQueryModel() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), BranchNo = b.BranchId, Size = SystemCacheHelper.Current.UploadSize, TimeStamp = timeStamp }, ref maxTimeStamp);

                        // The fingerprint is taken from the raw transport result, before the row
                        // and timestamp checks.
                        string checkVal = DataUploadCheck.CalCheckVal(vipReportList);
                        string lastCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.vipReport + "_" + b.BranchId);

                        if (checkVal != lastCheckVal)
                        {
                            // A blank maxTimeStamp counts as no data, even when rows were
                            // returned.
                            if (vipReportList != null && vipReportList.Count > 0 && maxTimeStamp != null && maxTimeStamp.Trim() != "")
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReport", string.Format("获取待上传数据,Count = {0}", vipReportList.Count));
                                debugHelper.AddCall(dataType);
                                KmmResultBase fsRes = BusinessFactory.CreateHQBusinessDataUpload().SyncVipReport(vipReportList, maxTimeStamp, b.BranchId);
                                if (fsRes.code == "0000")
                                {
                                    debugHelper.AddDataUpdate(dataType, timeStamp, vipReportList.Count());
                                    debugHelper.AddSuccess(dataType);
                                    _dataUploadCheck.SetCheck(DataUploadCheck.vipReport + "_" + b.BranchId, checkVal);
                                }
                            }
                            else
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByVipReport", string.Format("获取待上传数据,Count = {0}", 0));
                                debugHelper.AddDataEmpty(dataType);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "档案信息上传异常-DataUploadByVipReport", ex);
                debugHelper.SetDataError(dataType);
            }

            debugHelper.SetEndDateByCurItem(dataType);
            return timeStamp;
        }

        /// <summary>
        /// 向云端上传门店信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string UploadShopInfo(object obj)
        {
            // Sends each HQ branch's profile, together with the client's account data, to the Boss
            // service through SetCustBranchInfo when the fingerprint of the built CustBranchInfo
            // differs from the one stored under "custbranch_" plus the branch id. One try covers
            // the loop, so an exception ends the remaining branches for this run. Returns the
            // empty string.
            try
            {
                //获取所有档点信息
                IEnumerable<BranchInfoModel> branchList = BusinessFactory.CreateBusinessBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
                // A null or empty branch list ends the step without any call to the service.
                if (branchList == null || branchList.Count() <= 0) return string.Empty;

                foreach (var b in branchList)
                {
                    // Branches with BranchType "1" are not sent.
                    if (b.BranchType != "1")
                    {
                        // Wrapping both sides in commas matches whole codes only. "20" becomes
                        // ",20,", which is found; "2" becomes ",2,", which is not found, even
                        // though "2" appears inside ",20,28,".
                        string strChannel = string.Empty;
                        //新增外卖渠道值
                        if (",20,28,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
                        {
                            strChannel = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                        }
                        // Every client field is read from the current settings on each run, so a
                        // changed token or name changes the fingerprint.
                        CustBranchInfo custBranchInfo = new CustBranchInfo()
                        {
                            BranchInfo = new BranchInfo()
                            {
                                CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                BranchId = b.BranchId,
                                BranchName = b.BranchName,
                                BranchType = b.BranchType,
                                ContactPhone = b.ContactPhone,
                                BranchAddress = b.BranchAddress,
                                BranchDescription = b.BranchDescription,
                                OrganNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.DealersNo,
                                Longitude = 0,
                                Latitude = 0,
                                City = "",
                                Province = "",
                                ChannelValue = strChannel
                            },
                            CustInfo = new CustInfo()
                            {
                                CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                Token = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Token,
                                OrganNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.DealersNo,
                                CustName = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientName,
                                Contact = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Contacter,
                                ContactPhone = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Mobile,
                                ProductId = SystemSetConfigHelper.Current.SystemSetModel.Product.Code,
                                ProductIdExt = SystemSetConfigHelper.Current.SystemSetModel.Product.CodeExt
                            }
                        };

                        // The fingerprint is taken before SerialNo is assigned, so the new Guid
                        // does not make every run look changed.
                        string checkVal = DataUploadCheck.CalCheckVal(custBranchInfo);
                        string lastCheckVal = _dataUploadCheck.GetCheck(DataUploadCheck.custbranch + "_" + b.BranchId);
                        if (checkVal != lastCheckVal)
                        {
                            // A fresh Guid for each attempt.
                            custBranchInfo.BranchInfo.SerialNo = Guid.NewGuid().ToString();
                            KmmResult<SetCustBranchInfoRes> custBranchResult = BusinessFactory.CreateBusinessBoss().SetCustBranchInfo(custBranchInfo);
                            if (custBranchResult.code == "0000" && custBranchResult.data.ResVal && custBranchResult.data.ResVal)
                            {
                                // Writes the returned Token and CustId back into the in-memory
                                // settings that the other steps read. If either differs from what
                                // was sent, the next run builds a different CustBranchInfo for
                                // this branch, its fingerprint no longer matches, and it is sent
                                // again. Later branches in this same loop already use the new
                                // values.
                                SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Token = custBranchResult.data.Token;
                                SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode = custBranchResult.data.CustId.ToString();
                                _dataUploadCheck.SetCheck(DataUploadCheck.custbranch + "_" + b.BranchId, checkVal);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "门店信息上传异常!", ex);
            }
            return string.Empty;
        }

        //本地保存RowVersion的最大编号
        private void SaveMaxRowVersion()
        {
            // Writes the current maximum row version for the product code to MaxRowVersion.txt in
            // the application's base directory. It does so only when the file does not exist yet,
            // so the first value recorded stays across later starts until the file is deleted.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MaxRowVersion.txt");
            if (File.Exists(path)) return;
            var maxRowVersion = BusinessFactory.CreateBusinessBase().QueryMaxRowVersion(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
            // Whatever string QueryMaxRowVersion returns is written as is; GetMaxRowVersion later
            // parses it.
            File.WriteAllText(path, maxRowVersion);
        }
        //读取RowVersion的最大编号
        private int GetMaxRowVersion()
        {
            // Returns -1 when the file is absent. Text that is not an int makes TryParse set the
            // value to 0.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MaxRowVersion.txt");
            int maxRowVersion = -1;
            if (File.Exists(path))
            {
                int.TryParse(File.ReadAllText(path), out maxRowVersion);
            }
            return maxRowVersion;
        }

        //读取RowVersion数量条件
        private int GetCountRowVersion()
        {
            // Reads the TtysCountRowVersion app setting, which TimerCallbackJob compares with the
            // queried row count.
            int countRowVersion = 10000;
            int.TryParse(ConfigurationManager.AppSettings["TtysCountRowVersion"], out countRowVersion);
            return countRowVersion;
        }


        /// <summary>
        /// Folds the three bill0 lists into one fingerprint. Each list is fingerprinted on its own,
        /// and the three results are combined in the fixed order foodbill0, foodbills0, billpay0,
        /// so a change in any one list changes the input to the final hash.
        /// </summary>
        private string CalCheckValByT(List<foodbill0> foodbill0List, List<foodbills0> foodbills0List, List<billpay0> billpay0List)
        {
            string val0 = DataUploadCheck.CalCheckVal(foodbill0List);
            string val1 = DataUploadCheck.CalCheckVal(foodbills0List);
            string val2 = DataUploadCheck.CalCheckVal(billpay0List);
            string val = DataUploadCheck.CalCombineVal(new string[] { val0, val1, val2 });
            return val;
        }



    }
}
