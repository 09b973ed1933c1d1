/*
 * Periodically pushes branch records fetched from headquarters to a remote service, uploading each
 * branch only when its content has changed since the last successful upload. The constructor
 * settles the run interval from local config and then from the server, and registers
 * DataUploadByBranchNo as the job's single action. Start arms a System.Threading.Timer whose
 * callback disarms it, runs every action, logs run statistics and re-arms it for one more
 * interval, so the next run is scheduled only after the current one ends. DataUploadCheck keeps,
 * in memory, an MD5 of the last uploaded XML form of each branch, keyed by branch id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using JalvaRen.Middleware.Job.Interface;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System.IO;
using System.Xml.Serialization;
using JalvaRen.Middleware.Common.Component.Common.Imp;


namespace JalvaRen.Middleware.Job.Imp
{
    public class BranchInfoSyncJob:IWorkJob
    {
        /// <summary>
        /// Holds the job's name, actions, interval, timer and, in Tag, the debug helper; the
        /// constructor replaces it, and Start, Stop and the timer callback share it.
        /// </summary>
        private WorkJobModel _workJob = new WorkJobModel();
        private static BranchInfoSyncJob _instance = null;
        private bool _isStart = false;
        /// <summary>
        /// Static, so stored hashes outlive any single job instance but not a process restart;
        /// after a restart every qualifying branch is uploaded once more.
        /// </summary>
        private static DataUploadCheck _dataUploadCheck = new DataUploadCheck();
       
        public BranchInfoSyncJob()
        {
            // Fallback interval in milliseconds, used when neither the config item nor the server
            // supplies one.
            int uploadByBranchNoInterval = 7200000;
            BaseAppConfigItem curInfo = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault();
            // The config value counts only when it is non-negative and the product is configured
            // as an interval job; otherwise the fallback stays.
            if (curInfo != null && curInfo.ByBranchNoInterval >= 0 &&
                curInfo.SummaryJobType == SummaryJobType.IntervalJob)
            {
                uploadByBranchNoInterval = curInfo.ByBranchNoInterval;
            }

            // A server value, when present, overrides both of the above; the bool result is
            // ignored, so a failed call keeps the current value.
            GetWorkInterval(ref uploadByBranchNoInterval);

            _workJob = new WorkJobModel()
            {
                Name = "syncbranchno",
                Acts = new List<Func<object, string>>() { DataUploadByBranchNo },
                WorkInterval = uploadByBranchNoInterval
            };
        }

        /// <summary>
        /// Asks the server for per-job intervals for this client and shop and, if the reply has
        /// code "0000" and an entry for "syncbranchno", writes its Interval into the ref argument.
        /// Returns true for any "0000" reply even without a matching entry; an exception is logged
        /// and leaves the argument as it was.
        /// </summary>
        private bool GetWorkInterval(ref int uploadByBranchNoInterval)
        {
            bool result = false;
            try
            {
                var intervalInfo = BusinessFactory.CreateBusinessBoss().GetJobTimeInfo(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                if (intervalInfo.code == "0000")
                {
                    // Logs the value as it stands before the server entry is applied.
                    LogWriter.Current.WriteText(AllowLogType.Debug, "门店信息同步作业时间间隔参数", string.Format("uploadByBranchNoInterval={0}",uploadByBranchNoInterval));
                    var model = intervalInfo.data.Where(n => n.JobType=="syncbranchno").FirstOrDefault();
                    if (model != null)
                    {
                        uploadByBranchNoInterval = Convert.ToInt32(model.Interval);
                    }
                    result = true;    
                }
            }
            catch(Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"门店信息同步作业时间间隔异常",ex);
            }
            return result;
        }

        /// <summary>
        /// Runs as the job action; it ignores its argument and always returns an empty string,
        /// which the callback discards.
        /// </summary>
        private string DataUploadByBranchNo(object obj)
        {
            string result = "";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByBranchNo", "门店上传开始");
                // Wrapping the code and both lists in commas makes the test an exact token match:
                // code "1" becomes ",1," and does not match inside ",19,".
                if (",4,19,21,18,29,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ",")
			        || ",2,27,24,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
                {
                    // Shops with type "2" skip the sync entirely.
                    if (SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType != "2")
                    {
                        var resInfo = BusinessFactory.CreateBusinessBase().SelectAllBranchsFromHQ(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);

                        // A null or empty branch list ends the run early, without the closing log
                        // entry.
                        if (resInfo == null || resInfo.Count() <= 0)
                        {
                            return string.Empty; ;
                        }

                        foreach (var model in resInfo)
                        {
                            // Branches of type "1" or "0" are never uploaded.
                            if (model.BranchType != "1" && model.BranchType != "0")
                            {
                                CustBranchInfo custBranchInfo = new CustBranchInfo()
                                {
                                    BranchInfo = new BranchInfo()
                                    {
                                        CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                        BranchId = model.BranchId?.Trim(),
                                        BranchName = model.BranchName,
                                        BranchType = model.BranchType,
                                        ContactPhone = model.ContactPhone,
                                        BranchAddress = model.BranchAddress,
                                        BranchDescription = model.BranchDescription,
                                        OrganNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.DealersNo,
                                        Longitude = 0,
                                        Latitude = 0,
                                        City = "",
                                        Province = "",
                                        ChannelValue = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode,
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
                                        ProductIdExt = SystemSetConfigHelper.Current.SystemSetModel.Product.CodeExt,
                                    },
                                    OperSource = "HQBrSync"
                                };

                                // For products in the second list, branches whose ERP type is not
                                // "4" report their own trimmed id as ChannelValue instead of the
                                // shop code.
                                if (",2,27,24,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ",") && model.ErpBranchType != "4")
                                {
                                    custBranchInfo.BranchInfo.ChannelValue = model.BranchId?.Trim();
                                }

                                // The hash is taken before SerialNo is set; a fresh GUID inside
                                // the hashed object would make every branch look changed on every
                                // run.
                                string curVal = DataUploadCheck.CalCheckVal<CustBranchInfo>(custBranchInfo);
                                // The key uses the untrimmed BranchId, while the uploaded BranchId
                                // is trimmed. A branch never stored yields null, which differs
                                // from any non-null hash, so it is uploaded.
                                string lastVal = _dataUploadCheck.GetCheck(DataUploadCheck.custbranch + "_" + model.BranchId);
                                if (curVal != lastVal)
                                {
                                    custBranchInfo.BranchInfo.SerialNo = Guid.NewGuid().ToString();
                                    var resUploadInfo =
                                        BusinessFactory.CreateBusinessBoss().SetCustBranchInfo(custBranchInfo);

                                    // Only a reply with code "0000" and ResVal true updates the
                                    // client token and code in the shared config and records the
                                    // hash; on failure nothing is stored, so the branch is retried
                                    // on the next run.
                                    if (resUploadInfo.code == "0000" && resUploadInfo.data.ResVal &&
                                        resUploadInfo.data.ResVal)
                                    {
                                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Token =
                                            resUploadInfo.data.Token;
                                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode =
                                            resUploadInfo.data.CustId.ToString();
                                        _dataUploadCheck.SetCheck(DataUploadCheck.custbranch + "_" + model.BranchId, curVal);
                                    }
                                }
                            }
                        }
                        LogWriter.Current.WriteText(AllowLogType.Debug, "门店上传数据-DataUploadByBranchNo", "结束");
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "门店上传异常-DataUploadByBranchNo",ex);
            }
            return result;
        }

        /// <summary>
        /// Creates the instance on first read, which runs the constructor and its server call for
        /// the interval.
        /// </summary>
        public static BranchInfoSyncJob Current
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BranchInfoSyncJob();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Creates the timer disarmed and then fires it at once; a second call while started only
        /// logs. Always returns true.
        /// </summary>
        public bool Start()
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "门店信息同步作业-Start", "Start");
            lock (this)
            {
                if (!_isStart)
                {
                    DataUploadDebugHelper dataUploadDebugHelper = new DataUploadDebugHelper();
                    // The callback reads this helper back from Tag to record the begin and end
                    // times of each run.
                    _workJob.Tag = dataUploadDebugHelper;

                    LogWriter.Current.WriteText(AllowLogType.Debug, "门店信息同步作业-Start", string.Format("定时器准备启动:Interval={0}", _workJob.WorkInterval));

                    _workJob.Timer = new Timer(TimerCallbackJob, _workJob, Timeout.Infinite, _workJob.WorkInterval);
                    // Due time 0 starts the first run immediately; the callback then replaces the
                    // periodic schedule with one-shot re-arming.
                    _workJob.Timer.Change(0, _workJob.WorkInterval);
                    _isStart = true;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "门店信息同步作业-Start", "定期时已经启动");
                }
            }

            return true;
        }

        /// <summary>
        /// Disposing the timer and nulling it under the same lock the callback uses keeps a
        /// callback that is already running from re-arming it afterwards. Always returns true.
        /// </summary>
        public bool Stop()
        {
            lock (this)
            {
                if (_isStart)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "门店信息同步作业-Stop", string.Format("定时器准备停止:Interval={0}", _workJob.WorkInterval));
                    if (_workJob.Timer != null)
                    {
                        _workJob.Timer.Dispose();
                        _workJob.Timer = null;
                    }
                    _isStart = false;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "门店信息同步作业-Stop", "定期时尚未启动");
                }
            }

            return true;
        }

        public bool IsStart()
        {
            return _isStart;
        }

        public void Put<T>(T model)
        {
        }

      

 
        /// <summary>
        /// Called by the timer with the WorkJobModel as state. Disarms the timer first so a long
        /// run cannot start another callback, runs each action in order, logs and clears the
        /// statistics, then schedules one more run WorkInterval ms after this one finished. For
        /// example, with 600000 ms and a 30 s run, runs start about 10.5 minutes apart.
        /// </summary>
        private void TimerCallbackJob(object state)
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "门店信息同步作业-TimerCallbackJob", "Job开始");
            WorkJobModel model = state as WorkJobModel;
            DataUploadDebugHelper dataUploadDebugHelper = model.Tag as DataUploadDebugHelper;
            if (model != null)
            {
                lock (this)
                {
                    // Null means Stop has run; the callback then returns without running the
                    // actions.
                    if (model.Timer == null)
                    {
                        return;
                    }
                    model.Timer.Change(Timeout.Infinite, 0);
                }

                dataUploadDebugHelper.NewItemByFinish();
                dataUploadDebugHelper.SetBeginDate();

                foreach (var act in model.Acts)
                {
                    act(model);
                }

                dataUploadDebugHelper.SetEndDate();
                LogWriter.Current.WriteText(AllowLogType.Info, "门店信息同步作业记录统计信息", dataUploadDebugHelper.OuputMsg());
                dataUploadDebugHelper.Clear();
                lock (this)
                {
                    // Checked again after the actions, since Stop may have run meanwhile.
                    if (model.Timer != null)
                    {
                        model.Timer.Change(model.WorkInterval, 0);
                    }
                }
            }
            LogWriter.Current.WriteText(AllowLogType.Debug, "门店信息同步作业-TimerCallbackJob", "Job结束");
        }

        /// <summary>
        /// Maps a key to the last hash recorded for it, with every access guarded by a lock on the
        /// instance; callers build keys as custbranch, "_" and a branch id.
        /// </summary>
        public class DataUploadCheck
        {
            public static readonly string custbranch = "custbranch";

            private Dictionary<string, string> _checkDic = new Dictionary<string, string>();

            public DataUploadCheck()
            {

            }

            /// <summary>
            /// Adds the key or overwrites its existing value.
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
            /// Returns null when the key is absent.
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
            /// XML-serializes the entity into memory, rewinds, reads it back as text and returns
            /// the MD5Helper hash of that text, so a change in any serialized public member changes
            /// the result.
            /// </summary>
            public static string CalCheckVal<T>(T entity)
            {
                string result = null;
                MemoryStream memStream = new MemoryStream();
                XmlSerializer xs = new XmlSerializer(typeof(T));

                xs.Serialize(memStream, entity);
                if (memStream.Length > 0)
                {
                    memStream.Position = 0;
                }
                // Disposing the reader also disposes the memory stream.
                using (StreamReader sr = new StreamReader(memStream))
                {
                    result = sr.ReadToEnd();
                }
                result = MD5Helper.GetMd5Hash(result);
                return result;
            }

            /// <summary>
            /// Joins the strings with no separator before hashing, so {"ab","c"} and {"a","bc"}
            /// give the same hash.
            /// </summary>
            public static string CalCombineVal(string[] strs)
            {
                StringBuilder builder = new StringBuilder();
                foreach (string str in strs)
                {
                    builder.Append(str);
                }
                return MD5Helper.GetMd5Hash(builder.ToString());
            }

           
        }
    }
}
