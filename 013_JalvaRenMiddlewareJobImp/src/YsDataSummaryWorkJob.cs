/*
 * Runs two timer-driven jobs: a summary job that calls DemoData and a sync job that uploads item
 * stock through DataUploadByItemStock. The constructor picks each interval in layers: a two-hour
 * default, then local config items when SummaryJobType is IntervalJob, then remote job-time
 * records read by GetWorkInterval. Start gives each WorkJobModel its own Timer that fires
 * TimerCallbackJob. The callback pauses that timer, runs the job's Acts in order, logs statistics
 * from the DataUploadDebugHelper kept in the job's Tag, and re-arms the timer. Product code "15"
 * fans out one background thread per matched DataPartModel and joins them all, while other codes
 * work with the single client code from system settings. Small date files in the application base
 * directory record the day a summary or screen run last finished.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using JalvaRen.Middleware.Job.Interface;
using System.Configuration;
using System.Threading;
using System.Collections.Generic;
using JalvaRen.Middleware.Common.WebApi;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.Data.RetailBoss;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.Common.Imp;

namespace JalvaRen.Middleware.Job.Imp
{
    //养生的数据汇总
    public class YsDataSummaryWorkJob : IWorkJob 
    {
        #region Fields Define
        /// <summary>
        /// Static, so one DataUploadCheck instance is shared by every YsDataSummaryWorkJob object.
        /// </summary>
        private static DataUploadCheck _dataUploadCheck = new DataUploadCheck();
        /// <summary>
        /// Written only inside lock(this) in Start and Stop; IsStart reads it without taking the
        /// lock.
        /// </summary>
        private bool _isStart = false;
        /// <summary>
        /// Filled once in the constructor; Start and Stop walk this list to create and dispose one
        /// Timer per entry.
        /// </summary>
        private List<WorkJobModel> _workJobList = new List<WorkJobModel>();
        #endregion

        #region Construction
        /// <summary>
        /// 养生数据汇总
        /// 
        /// </summary>
        public YsDataSummaryWorkJob()
        {
            // Takes the first config item whose ProductCode matches the current product code; null
            // when none matches, in which case the defaults below are kept.
            var config = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault();
            // The sync interval comes straight from the NormalWorkInterval app setting; a missing
            // key yields null, which Convert.ToInt32 turns into 0.
            var itemstockInterval = Convert.ToInt32(ConfigurationManager.AppSettings["NormalWorkInterval"]);
            // 120 * 60 * 1000 = 7,200,000 ms, i.e. two hours, used unless config or the remote
            // job-time list gives another value.
            int ysDataSummaryJobInterval = 120 * 60 * 1000;
            int dataNewSummaryJobInterval = 120 * 60 * 1000;
            int uploadByBranchNoInterval = 120 * 60 * 1000; 
            // A local value only replaces the default when it is zero or more and the job type is
            // IntervalJob; for example SummaryJobInterval 600000 gives a ten-minute summary cycle.
            if (config != null && config.SummaryJobInterval >= 0 && config.SummaryJobType == SummaryJobType.IntervalJob)
                ysDataSummaryJobInterval = config.SummaryJobInterval;
            if (config != null && config.NewSummaryJobInterval >= 0 && config.SummaryJobType == SummaryJobType.IntervalJob)
                dataNewSummaryJobInterval = config.NewSummaryJobInterval;
            if (config != null && config.ByBranchNoInterval >= 0 && config.SummaryJobType == SummaryJobType.IntervalJob)
                uploadByBranchNoInterval = config.ByBranchNoInterval; 
            // Runs after the local overrides, so any remote job-time record wins over config. The
            // bool result is ignored; on failure the values set above stay in place.
            this.GetWorkInterval(ref ysDataSummaryJobInterval, ref itemstockInterval, ref dataNewSummaryJobInterval, ref uploadByBranchNoInterval);
            LogWriter.Current.WriteText(AllowLogType.Debug, "YsDataSummaryWorkJob", "调用");
            // Only two jobs are registered, each with one action, and each action receives its own
            // WorkJobModel as the state argument.
            _workJobList.AddRange(new List<WorkJobModel>()
            {
                new WorkJobModel()
                {
                    // The "summary" job runs DemoData every ysDataSummaryJobInterval ms; the
                    // "sync" job below runs DataUploadByItemStock every itemstockInterval ms.
                    Name = "summary",
                    Acts = new List<Func<object, string>>()
                    {
                        this.DemoData
                    },
                    WorkInterval = ysDataSummaryJobInterval
                },
                new WorkJobModel()
                {
                    Name = "sync",
                    Acts = new List<Func<object, string>>()
                    {
                        this.DataUploadByItemStock
                    },
                    WorkInterval = itemstockInterval
                }
            });
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// 获得作业时间间隔参数
        /// 
        /// </summary>
        /// <returns></returns>
        private bool GetWorkInterval(ref int ysDataSummaryJobInterval, ref int itemstockInterval, ref int dataNewSummaryJobInterval,ref int  uploadByBranchNoInterval)
        {
            // Returns true only when the remote call answers with code "0000"; every ref value
            // without a matching JobType record keeps the value it came in with.
            bool result = false;
            try
            {
                // ClientCode must be numeric; a non-numeric value makes Convert.ToInt32 throw,
                // which is logged below and leaves result false.
                var jobTimeModel = BusinessFactory.CreateBusinessBoss().GetJobTimeInfo(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                    SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                // Any code other than "0000" skips all updates and returns false without logging.
                if (jobTimeModel.code == "0000")
                {
                    // Logs the whole remote response as JSON, which shows every JobType and
                    // Interval received.
                    LogWriter.Current.WriteText(AllowLogType.Debug, "获得YS作业时间间隔参数", string.Format("ysDataSummaryJobInterval={0}", JsonHelper.JsonConvertSerialize(jobTimeModel)));
                    // Each job type is looked up by its JobType string and only the first matching
                    // record is used.
                    var ysJobTimeModel = jobTimeModel.data.Where(n => n.JobType == "YS_SummaryJob").FirstOrDefault();
                    if (ysJobTimeModel != null)
                    {
                        // Interval is converted with Convert.ToInt32, so a record holding "300000"
                        // sets a five-minute cycle and a non-numeric one throws into the catch.
                        ysDataSummaryJobInterval = Convert.ToInt32(ysJobTimeModel.Interval);
                    }
                    var itemstockJobTimeModel = jobTimeModel.data.Where(n => n.JobType == "itemstock").FirstOrDefault();
                    if (itemstockJobTimeModel != null)
                    {
                        itemstockInterval = Convert.ToInt32(itemstockJobTimeModel.Interval);
                    }
                    var screenConfig = jobTimeModel.data.Where(n => n.JobType == "ScreenSummary").FirstOrDefault();
                    // "NewSummaryJob" records set the new-summary interval and "UploadByBranchNo"
                    // records set the branch upload interval.
                    var restJobTimeModel = jobTimeModel.data.Where(n => n.JobType == "NewSummaryJob").FirstOrDefault();
                    if (restJobTimeModel != null)
                    {
                        dataNewSummaryJobInterval = Convert.ToInt32(restJobTimeModel.Interval);
                    }
                    var uploadByBranchNoJobTimeModel = jobTimeModel.data.Where(n => n.JobType == "UploadByBranchNo").FirstOrDefault();
                    if (uploadByBranchNoJobTimeModel != null)
                    {
                        uploadByBranchNoInterval = Convert.ToInt32(uploadByBranchNoJobTimeModel.Interval);
                    }
                    // Reached only when every conversion above succeeded.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Values assigned before the failing record stay changed, since the refs are
                // written one at a time.
                LogWriter.Current.WriteEx(AllowLogType.Error, "获得YS作业时间间隔异常", ex);
            }
            // False on a non-"0000" code or on any exception.
            return result;
        }

        /// <summary>
        /// Uploads real-time item stock for the current client or, for product "15", for every
        /// matched customer, and returns the last sync timestamp it read.
        /// </summary>
        private string DataUploadByItemStock(object obj ){

          // Starts empty so an early return or a missing sync note hands back an empty string.
          string timeStamp="";
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", "实时库存上传开始");
                var config = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault();
                // An empty RetailIsSync or the exact lowercase "false" turns the upload off; any
                // other text, including "False", lets it run.
                if (string.IsNullOrEmpty(config.RetailIsSync) || config.RetailIsSync == "false")
                {
                    return timeStamp;
                }
                // Product code "15" serves many customers, each with its own DataPartModel and
                // ServerLinkStr, so it takes the threaded path.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    //需要获取base_info表中的序列号
                    string serialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null, null);
                    var queryModel = BusinessFactory.CreateBusinessPart().GetCustGroupList(serialNo);
                    // With any code other than "0000", no threads are started and only an error is
                    // logged.
                    if (queryModel.code == "0000")
                    {
                        List<DataPartModel> partList = new List<DataPartModel>();
                        var dataPartList = BusinessFactory.CreateBusinessPart().GetDataPartList();
                        // Keeps only groups whose CustId has a value and matches a local part by
                        // BOSSCustId as a string; a group listed twice adds the same part twice.
                        foreach (var groupData in queryModel.data)
                        {
                            if (groupData.CustId.HasValue)
                            {
                                var data = dataPartList.Where(n => n.BOSSCustId == groupData.CustId.ToString()).FirstOrDefault();
                                if (data != null)
                                {
                                    partList.Add(data);
                                }
                            }
                        }
                        List<Thread> threadList = new List<Thread>();
                        foreach (DataPartModel part in partList)
                        {
                            if (!string.IsNullOrEmpty(part.BOSSCustId))
                            {
                                // The thread body uses the captured part, not the argument later
                                // passed to Start.
                                Thread thread = new Thread((n) =>
                                {
                                    try
                                    {
                                        // Reads the stored "itemstock" sync note for this
                                        // customer; the shop code is empty because the call is per
                                        // customer, not per shop.
                                        var itemstocktimeData = BusinessFactory.CreateBusinessRetailBoss().GetCustSyncNotes(Convert.ToInt32(part.BOSSCustId), "itemstock", "");
                                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获得档点信息Code:{0}", itemstocktimeData.code));
                                        if (itemstocktimeData.code == "0000")
                                        {
                                            if (itemstocktimeData.data != null)
                                            {
                                                // A null Timestamp becomes an empty string and
                                                // anything else is trimmed before it is sent as the
                                                // start point.
                                                timeStamp = itemstocktimeData.data.Timestamp == null ? string.Empty : itemstocktimeData.data.Timestamp.Trim();
                                            }
                                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                                            string pos = null;
                                            // Asks for up to 10000 rows newer than timeStamp from
                                            // the part's own ServerLinkStr; pos comes back as the
                                            // last timestamp of the returned set.
                                            var list = BusinessFactory.CreateBusinessRetailBoss().DataUploadByItemStock(new JalvaRen.Middleware.Model.Data.RetailBoss.DataUploadQueryModel()
                                            {
                                                Custid = Convert.ToInt32(part.BOSSCustId),

                                                TimeStamp = timeStamp,
                                                Size = 10000
                                            }, part.ServerLinkStr, out pos);
                                            //取全部餐厅的食品实時庫存信息，回傳最後的一筆timestamp和食品實時庫存集合
                                            if (list != null && list.Count >= 0 && pos != null && pos.Trim() != "")
                                            {
                                                // list.Count >= 0 holds for any non-null list, so
                                                // the upload depends on list not being null and pos
                                                // not being blank; this path does not compare pos
                                                // with timeStamp.
                                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", list.Count));
                                                // Sends the rows together with pos, using an empty
                                                // shop code as in the sync-note lookup.
                                                BusinessFactory.CreateBusinessRetailBoss().SyncItemStock(Convert.ToInt32(part.BOSSCustId), "", list, pos);
                                            }
                                            else
                                            {
                                                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", 0));
                                            }
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        // Each thread catches its own errors, so one customer's
                                        // failure does not stop the others or the Join below.
                                        LogWriter.Current.WriteEx(AllowLogType.Error, "DataUploadByFoodStock 获得YS作业时间间隔异常", ex);
                                    }

                                });
                                // Background threads do not keep the process alive on shutdown.
                                thread.IsBackground = true;
                                threadList.Add(thread);
                                thread.Start(part);
                            }
                        }
                        // Waits for every customer thread, so the method returns, and the timer is
                        // re-armed, only after all uploads end.
                        threadList.ForEach((n) => { n.Join(); });




                    }
                    else
                    {
                        // Logged at Error level when the group list lookup does not return "0000".
                        LogWriter.Current.WriteText(AllowLogType.Error, "YS演示数据-JobData", "获取远程数据异常");
                    }

                   

                }
                else
                {
                    // Single-client path: the client code and shop code from system settings
                    // identify the one "itemstock" sync note.
                    var itemstocktimeData = BusinessFactory.CreateBusinessRetailBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "itemstock", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获得档点信息Code:{0}", itemstocktimeData.code));
                    if (itemstocktimeData.code == "0000")
                    {
                        if (itemstocktimeData.data != null)
                        {
                            // Same null-to-empty and trim rule as the threaded path.
                            timeStamp = itemstocktimeData.data.Timestamp == null ? string.Empty : itemstocktimeData.data.Timestamp.Trim();
                        }
                        LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                        string pos = null;
                        // Page size is 999 here and the link string is empty, so the default data
                        // source is used.
                        var list = BusinessFactory.CreateBusinessRetailBoss().DataUploadByItemStock(new JalvaRen.Middleware.Model.Data.RetailBoss.DataUploadQueryModel()
                        {
                            Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),

                            TimeStamp = timeStamp,
                            Size = 999
                        }, "", out pos);
                        //取全部餐厅的食品实時庫存信息，回傳最後的一筆timestamp和食品實時庫存集合
                        if (list != null && list.Count >= 0 && pos != null && pos.Trim() != "" && timeStamp != pos)
                        {
                            // Uploads only when pos differs from the stored timestamp; for example
                            // stored "A" and returned pos "A" means nothing new, so the else
                            // branch logs a count of 0.
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", list.Count));
                            // Passes both the client code and the shop code along with the rows
                            // and pos.
                            BusinessFactory.CreateBusinessRetailBoss().SyncItemStock(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode, list, pos);
                        }
                        else
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", 0));
                        }
                    }

                    // Wrapping both sides in commas makes this an exact list lookup: code "2"
                    // matches ",2," but code "7" finds nothing, and "2" cannot match inside
                    // ",27,".
                    if (",2,27,5,24,6,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
                    {
                        // The listed products also sync a second channel, "itemstockly", which
                        // keeps its own sync note and timestamp.
                        var itemstocklytimeData = BusinessFactory.CreateBusinessRetailBoss().GetCustSyncNotes(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "itemstockly", SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                        LogWriter.Current.WriteText(AllowLogType.Debug, "不管库上传作业-DataUploadByFoodStock", string.Format("获得档点信息Code:{0}", itemstocklytimeData.code));
                        if (itemstocklytimeData.code == "0000")
                        {
                            // Cleared first so the "itemstock" timestamp from above is not sent
                            // when this note has no data.
                            timeStamp = "";
                            if (itemstocklytimeData.data != null)
                            {
                                timeStamp = itemstocklytimeData.data.Timestamp == null ? string.Empty : itemstocklytimeData.data.Timestamp.Trim();
                            }
                            LogWriter.Current.WriteText(AllowLogType.Debug, "不管库上传作业-DataUploadByFoodStock", string.Format("档点信息时间戳timeStamp:{0}", timeStamp));
                            string pos = null;
                            // Same query shape as the main channel, but read through
                            // DataUploadByItemStockLy with page size 999.
                            var list = BusinessFactory.CreateBusinessRetailBoss().DataUploadByItemStockLy(new JalvaRen.Middleware.Model.Data.RetailBoss.DataUploadQueryModel()
                            {
                                Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),

                                TimeStamp = timeStamp,
                                Size = 999
                            }, "", out pos);
                            //取全部餐厅的食品实時庫存信息，回傳最後的一筆timestamp和食品實時庫存集合
                            if (list != null && list.Count >= 0 && pos != null && pos.Trim() != "" && timeStamp != pos)
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "不管库上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", list.Count));
                                // Sends the rows through SyncItemStockLy with the client code,
                                // shop code and pos.
                                BusinessFactory.CreateBusinessRetailBoss().SyncItemStockLy(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode, list, pos);
                            }
                            else
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "不管库上传作业-DataUploadByFoodStock", string.Format("获取待上传数据,Count = {0}", 0));
                            }
                        }
                    }
                }
                
              

            }

            catch (Exception ex)
            {
                // Any exception on the non-threaded path lands here; the method still returns
                // whatever timestamp it had read so far.
                LogWriter.Current.WriteEx(AllowLogType.Error, "实时库存上传异常-DataUploadByFoodStock", ex);
            }

            // TimerCallbackJob ignores this value; it only matters to a direct caller.
            return timeStamp;

        }

        /// <summary>
        /// Returns an empty string and does no other work.
        /// </summary>
        private string DataUploadByBranchNo(object obj)
        {
            // Returned unchanged.
            string timeStamp = "";

            return timeStamp;

        }


        //获取汇总配置信息
        private bool GetSummaryConfig(DataPartModel model,out DateTime dt)
        {
            // Returns true when a summary should run: no date file, a date in the file other than
            // today, or any read or parse error.
            bool result = false;
            // dt stays as the current time unless a date is read from the file.
            dt = DateTime.Now;
            try
            {
                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SummaryJobIni.txt");
                // A model with a BOSSCustId gets its own file, e.g. BOSSCustId "1001" uses
                // SummaryJobIni_1001.txt; a null model uses the shared SummaryJobIni.txt.
                if (model != null  && model != null && model.BOSSCustId != null)
                {
                    fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, String.Format("SummaryJobIni_{0}.txt",model.BOSSCustId)); 
                }
                
                if (File.Exists(fileName))
                {
                    // FileShare.ReadWrite lets the file be opened even while another handle is
                    // writing to it.
                    using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            string val = sr.ReadToEnd();
                            // The yyyy-MM-dd text written by SaveSummaryConfig parses to midnight
                            // of that day.
                            dt = DateTime.Parse(val);
                           DateTime now = DateTime.Now;
                           // A file written earlier today parses to today's midnight, so result
                           // stays false; one written on any other day gives true.
                           if (new DateTime(now.Year, now.Month, now.Day, 0, 0, 0) != dt)
                           {
                               result = true;
                           }
                        }
                    }
                }
                else
                {
                    // No file yet means no summary has been recorded, so one is due.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"获取汇总配置信息异常",ex);
                // Errors count as a summary being due, so an unreadable file cannot hold a run
                // back.
                result = true;
            }
            return result;
        }

        //存储汇总配置信息
        private void SaveSummaryConfig(DataPartModel model)
        {
            try{
                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SummaryJobIni.txt");
                if (fileName != null &&  model != null  && model.BOSSCustId != null)
                {
                    fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, String.Format("SummaryJobIni_{0}.txt", model.BOSSCustId)); 
                }
                // OpenOrCreate does not truncate, so the write replaces only the first ten
                // characters; files written only by this method always hold exactly ten.
                using( FileStream fs = File.Open(fileName,FileMode.OpenOrCreate))
                {
                    using(StreamWriter sw = new StreamWriter(fs))
                    {
                        // Only the date is stored, which GetSummaryConfig compares against today's
                        // midnight.
                        sw.Write(DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                }
            }
            catch(Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,"保存汇总配置信息",ex);
            }
        }

        #region 新的处理
        //获取汇总配置信息
        private bool NewGetSummaryConfig(DataPartModel model, out DateTime dt)
        {
            // Same rules as GetSummaryConfig, but with NewSummaryJobIni files so the new summary
            // keeps its own per-day record.
            bool result = false;
            dt = DateTime.Now;
            try
            {
                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NewSummaryJobIni.txt");
                if (model != null && model != null && model.BOSSCustId != null)
                {
                    // For example BOSSCustId "1001" reads NewSummaryJobIni_1001.txt.
                    fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, String.Format("NewSummaryJobIni_{0}.txt", model.BOSSCustId));
                }

                if (File.Exists(fileName))
                {
                    using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            string val = sr.ReadToEnd();
                            dt = DateTime.Parse(val);
                            DateTime now = DateTime.Now;
                            // True whenever the stored date is not today, including when it lies
                            // in the future.
                            if (new DateTime(now.Year, now.Month, now.Day, 0, 0, 0) != dt)
                            {
                                result = true;
                            }
                        }
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "New获取汇总配置信息异常", ex);
                // A failed read counts as due, so New_DemoData then runs the summary.
                result = true;
            }
            return result;
        }

        //存储汇总配置信息
        private void NewSaveSummaryConfig(DataPartModel model)
        {
            try
            {
                // Written by New_DemoData after YS_NewDemoData succeeds, so the next call on the
                // same day sees the date and skips when not in IntervalJob mode.
                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NewSummaryJobIni.txt");
                if (fileName != null && model != null && model.BOSSCustId != null)
                {
                    fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, String.Format("NewSummaryJobIni_{0}.txt", model.BOSSCustId));
                }
                // No truncation; the ten-character date covers the whole of a file written only
                // here.
                using (FileStream fs = File.Open(fileName, FileMode.OpenOrCreate))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        // The yyyy-MM-dd form is what NewGetSummaryConfig parses back.
                        sw.Write(DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "New保存汇总配置信息", ex);
            }
        }



        #endregion
        /// <summary>
        /// 养生数据查询状况
        /// </summary>
        private string DemoData(object state)
        {
           
            try
            {
                // The "RunBossSummary" cache flag stops a second summary from starting while one
                // is already running. The flag is set just below and removed after both
                // branches finish, or when the run fails.
                if (Convert.ToBoolean(DataCache.GetCache("RunBossSummary")))
                {
                    // The timer callback ignores this message; the call simply ends while the flag
                    // is set.
                    return "助手正在执行汇总";
                }
                // Set before any remote work so the guard above holds for the whole run, including
                // the joined threads.
                DataCache.SetCache("RunBossSummary", true);
                // Progress is reported to this endpoint with Number 0 before and 100 after each
                // summary.
                string url = JalvaRen.Middleware.Common.WebApi.BaseApi.RequestUrl._baseUrl + "/api/base/clientsync/SetBossSumProgress";
                var config = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault();
                // Product code "15" summarises each matched customer on its own thread, as in
                // DataUploadByItemStock.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    //需要获取base_info表中的序列号
                    string serialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null, null);
                    var queryModel = BusinessFactory.CreateBusinessPart().GetCustGroupList(serialNo);
                    if (queryModel.code == "0000")
                    {
                        List<DataPartModel> partList = new List<DataPartModel>();
                        var dataPartList = BusinessFactory.CreateBusinessPart().GetDataPartList();
                        // Customers are matched the same way as in the upload: group CustId
                        // against part BOSSCustId as a string.
                        foreach (var groupData in queryModel.data)
                        {
                            if (groupData.CustId.HasValue)
                            {
                                var data = dataPartList.Where(n => n.BOSSCustId == groupData.CustId.ToString()).FirstOrDefault();
                                if (data != null)
                                {
                                    partList.Add(data);
                                }
                            }
                        }
                        List<Thread> threadList = new List<Thread>();
                        foreach (DataPartModel part in partList)
                        {
                            if (!string.IsNullOrEmpty(part.BOSSCustId))
                            {
                                // Unlike the upload threads, this body reads its part from the
                                // argument given to Start and skips anything that is not a
                                // DataPartModel.
                                Thread thread = new Thread((n) =>
                                {
                                    var partModel = n as DataPartModel;
                                    if (partModel != null)
                                    {
                                        try
                                        {
                                            // Marks progress 0 for this customer before the
                                            // summary starts.
                                            HttpHelper.PostHttp(url, JsonHelper.JsonConvertSerialize(new
                                            {
                                                CustId = partModel.BOSSCustId,
                                                Number = 0
                                            }), "UTF-8", null);
                                            LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示数据-JobData", "执行1");
                                            // Runs the summary against this customer's
                                            // ServerLinkStr.
                                            BusinessFactory.CreateBusinessTransport().YS_DemoData(partModel.ServerLinkStr);
                                            LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示数据-JobData", "完成1");
                                            // Reached only if YS_DemoData returned without
                                            // throwing, so a failed customer is never reported at
                                            // 100.
                                            HttpHelper.PostHttp(url, JsonHelper.JsonConvertSerialize(new
                                            {
                                                CustId = partModel.BOSSCustId,
                                                Number = 100
                                            }), "UTF-8", null);
                                        }
                                        catch (Exception ex)
                                        {
                                            // The error is logged with the customer's BOSSCustId
                                            // so the failing part can be found.
                                            LogWriter.Current.WriteEx(AllowLogType.Error, string.Format("YS演示数据-JobData,CustId={0}", partModel.BOSSCustId), ex);
                                        }
                                    }
                                });
                                // Background threads, started with the part as their argument.
                                thread.IsBackground = true;
                                threadList.Add(thread);
                                thread.Start(part);
                            }
                        }
                        // All customer threads finish before the cache flag is removed below.
                        threadList.ForEach((n) => { n.Join(); });
                    }
                    else
                    {
                        // No threads are started when the group list code is not "0000".
                        LogWriter.Current.WriteText(AllowLogType.Error, "YS演示数据-JobData", "获取远程数据异常");
                    }

                }
                else if (SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType == "1" ||
                         SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType == "0")
                {
                    // ShopType "1" or "0" summarises the single client named by ClientCode; any
                    // other shop type does no summary but still clears the flag.
                    string custId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
                    HttpHelper.PostHttp(url, JsonHelper.JsonConvertSerialize(new
                    {
                        CustId = custId,
                        Number = 0
                    }), "UTF-8", null);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示数据-JobData", "执行2");
                    // A null link string runs the summary against the default data source.
                    BusinessFactory.CreateBusinessTransport().YS_DemoData(null);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示数据-JobData", "完成2");
                    HttpHelper.PostHttp(url, JsonHelper.JsonConvertSerialize(new
                    {
                        CustId = custId,
                        Number = 100
                    }), "UTF-8", null);
                }
                // Clears the guard so the next timer tick can start a new summary.
                DataCache.Remove("RunBossSummary");
            }
            catch (Exception ex)
            {
                // Logged at Debug level with the full exception text.
                LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示数据-JobData", "执行错误" + ex.ToString());
                // Clearing the flag here too keeps one failed run from blocking every later one.
                DataCache.Remove("RunBossSummary");
            }
            // Always null; the result is ignored by the timer callback.
            return null;
        }

        /// <summary>
        /// 養生的新数据汇总
        /// </summary>
        /// <param name="state"></param>
        private string New_DemoData(object state)
        {
            try
            {
                // Runs the new summary at most once a day per customer unless the job type is
                // IntervalJob, using the NewSummaryJobIni date files.
                LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示数据-New_DemoData-JobData", "开始");
                DateTime date;
                var config = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault();
                // NewBossJob false turns the new summary off entirely.
                if (!config.NewBossJob)
                {
                    return null;
                }
                // Product "15" again fans out one thread per matched customer.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    //需要获取base_info表中的序列号
                    string serialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null, null);
                    var queryModel = BusinessFactory.CreateBusinessPart().GetCustGroupList(serialNo);
                    if (queryModel.code == "0000")
                    {
                        List<DataPartModel> partList = new List<DataPartModel>();
                        var dataPartList = BusinessFactory.CreateBusinessPart().GetDataPartList();
                        foreach (var groupData in queryModel.data)
                        {
                            if (groupData.CustId.HasValue)
                            {
                                var data = dataPartList.Where(n => n.BOSSCustId == groupData.CustId.ToString()).FirstOrDefault();
                                if (data != null)
                                {
                                    partList.Add(data);
                                }
                            }
                        }
                        List<Thread> threadList = new List<Thread>();
                        foreach (DataPartModel part in partList)
                        {
                            if (!string.IsNullOrEmpty(part.BOSSCustId))
                            {
                                Thread thread = new Thread((n) =>
                                {
                                    var partModel = n as DataPartModel;
                                    if (partModel != null)
                                    {
                                        // Each customer's thread reads its own date file, so
                                        // customers are decided independently.
                                        bool isSummary = NewGetSummaryConfig(partModel, out date);
                                        LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示数据New_DemoData-JobData", string.Format("是否需要进行汇总,isSummary={0},CustId={1}", isSummary, partModel.BOSSCustId));
                                        // && binds tighter than ||, so this runs whenever the
                                        // config is IntervalJob, and otherwise only when the date
                                        // file says no run has finished today.
                                        if (config != null && config.SummaryJobType == SummaryJobType.IntervalJob || isSummary)
                                        {
                                            try
                                            {
                                                BusinessFactory.CreateBusinessTransport().YS_NewDemoData(partModel.ServerLinkStr);
                                                // The date is saved only after YS_NewDemoData
                                                // succeeds, so a failed customer is retried on the
                                                // next tick.
                                                NewSaveSummaryConfig(partModel);
                                            }
                                            catch (Exception ex)
                                            {
                                                // Per-customer errors stay inside the thread and do
                                                // not stop the others.
                                                LogWriter.Current.WriteEx(AllowLogType.Error, string.Format("YS演示数据New_DemoData--JobData,CustId={0}", partModel.BOSSCustId), ex);
                                            }
                                        }
                                    }
                                });
                                thread.IsBackground = true;
                                threadList.Add(thread);
                                thread.Start(part);
                            }
                        }

                        // Returns only after every customer thread ends.
                        threadList.ForEach((n) => { n.Join(); });
                    }
                    else
                    {
                        LogWriter.Current.WriteText(AllowLogType.Error, "YS演示数据New_DemoData--JobData", "获取远程数据异常");
                    }

                }
                else if (SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType == "1" ||
                       SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType == "0")
                {
                    // A null model reads the shared NewSummaryJobIni.txt file.
                    bool isSummary = NewGetSummaryConfig(null, out date);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示数据New_DemoData--JobData", string.Format("是否需要进行汇总,isSummary={0}", isSummary));
                    if (config != null && config.SummaryJobType == SummaryJobType.IntervalJob || isSummary)
                    {
                        // No local try here: a failure jumps to the outer catch and the date is
                        // not saved, so the run repeats next time.
                        BusinessFactory.CreateBusinessTransport().YS_NewDemoData(null);
                       NewSaveSummaryConfig(null);
                    }
                }
                // Logged only when no exception escaped.
                LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示数据New_DemoData--JobData", "结束");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "YS演示数据New_DemoData--JobData", ex);
            }
            return null;
        }

        private void TimerCallbackJob(object state)
        {
            // state is the WorkJobModel given to the Timer in Start.
            WorkJobModel workJob = state as WorkJobModel;
            LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示作业-TimerCallbackJob", workJob.Name + "Job开始");
            // The helper was placed in Tag by Start and gathers statistics for one run.
            DataUploadDebugHelper helper = workJob.Tag as DataUploadDebugHelper;
            if (workJob != null)
            {
                //暂停定时器
                lock (this)
                {
                    // A null Timer means Stop has run, so this tick ends without running the job.
                    if (workJob.Timer == null)
                    {
                        return;
                    }
                    // Disables the timer for the length of the run, so a slow job never overlaps
                    // with itself.
                    workJob.Timer.Change(Timeout.Infinite, 0);
                }
                //1.将剩余的置为完成，计算记录
                helper.NewItemByFinish();
                // Marks the start of the run in the statistics.
                helper.SetBeginDate();
                // Actions run one after another on this timer thread; their string results are
                // discarded.
                foreach (var act in workJob.Acts)
                {
                    act(workJob);
                }
                // Marks the end of the run, then the statistics are logged at Info level and
                // cleared for the next run.
                helper.SetEndDate();
                LogWriter.Current.WriteText(AllowLogType.Info, "作业记录统计信息", helper.OuputMsg());
                helper.Clear();
                lock (this)
                {
                    // Stop may have run during the job and nulled the Timer; in that case it is
                    // not re-armed.
                    if (workJob.Timer != null)
                    {
                        // One-shot re-arm: due time WorkInterval, period 0. A 7,200,000 ms
                        // interval with a ten-minute run gives two hours ten minutes from start to
                        // start.
                        workJob.Timer.Change(workJob.WorkInterval, 0);
                    }
                }
            }

            // Closing log line for the run, written whether or not the job ran.
            LogWriter.Current.WriteText(AllowLogType.Debug, "YS演示作业-TimerCallbackJob", workJob.Name + "Job结束");
        }

        #region 新的处理
        //获取汇总配置信息
        private bool GetScreenConfig(DataPartModel model, out DateTime dt)
        {
            // Same per-day test as GetSummaryConfig, but against ScreenJobIni files.
            bool result = false;
            dt = DateTime.Now;
            try
            {
                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScreenJobIni.txt");
                if (model != null && model != null && model.BOSSCustId != null)
                {
                    // For example BOSSCustId "1001" reads ScreenJobIni_1001.txt; a null model uses
                    // ScreenJobIni.txt.
                    fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, String.Format("ScreenJobIni_{0}.txt", model.BOSSCustId));
                }

                if (File.Exists(fileName))
                {
                    using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            string val = sr.ReadToEnd();
                            dt = DateTime.Parse(val);
                            DateTime now = DateTime.Now;
                            // True unless the file's date equals today's midnight.
                            if (new DateTime(now.Year, now.Month, now.Day, 0, 0, 0) != dt)
                            {
                                result = true;
                            }
                        }
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "获取汇总配置信息异常", ex);
                // Errors count as a run being due.
                result = true;
            }
            return result;
        }

        //存储汇总配置信息
        private void SaveScreenConfig(DataPartModel model)
        {
            try
            {
                // Stores today's date in the ScreenJobIni file for this model, in the form
                // GetScreenConfig parses.
                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScreenJobIni.txt");
                if (fileName != null && model != null && model.BOSSCustId != null)
                {
                    fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, String.Format("ScreenJobIni_{0}.txt", model.BOSSCustId));
                }
                // OpenOrCreate without truncation; the ten-character date overwrites the start of
                // the file.
                using (FileStream fs = File.Open(fileName, FileMode.OpenOrCreate))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.Write(DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "保存汇总配置信息", ex);
            }
        }
        #endregion
        #endregion

        #region IWorkJob 成员

        /// <summary>
        /// Creates the timers once; calling it again while started only logs.
        /// </summary>
        public bool Start()
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "YS汇总数据作业-Start", "Start");
            // The same lock that TimerCallbackJob takes around its Timer checks, so creation and
            // pause/re-arm do not interleave.
            lock (this)
            {
                if (!_isStart)
                {
                    //创建定时任务
                    foreach (var workJob in _workJobList)
                    {
                        // A fresh helper per job on every Start, so statistics do not carry over a
                        // Stop and Start.
                        DataUploadDebugHelper helper = new DataUploadDebugHelper(null);
                        workJob.Tag = helper;
                        LogWriter.Current.WriteText(AllowLogType.Debug, "YS数据汇总作业-Start", string.Format("定时器准备启动:Interval={0}", workJob.WorkInterval));
                        // The due time of 0 fires the first run at once. The period given here
                        // only matters until the first callback stops the timer with
                        // Change(Timeout.Infinite, 0); from then on the callback schedules each
                        // run itself.
                        workJob.Timer = new Timer(new TimerCallback(TimerCallbackJob), workJob, 0, workJob.WorkInterval);
                    }
                    // Set only after every job has a timer.
                    _isStart = true;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "YS数据汇总作业-Start", "定期时已经启动");
                }
            }

            // Returns true whether or not timers were created.
            return true;
        }

        /// <summary>
        /// Disposes every job's timer under the same lock the callback uses.
        /// </summary>
        public bool Stop()
        {
            lock (this)
            {
                if (_isStart)
                {
                    foreach (var workJob in _workJobList)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "YS数据汇总作业-Stop", string.Format("定时器准备停止:Interval={0}", workJob.WorkInterval));
                        if (workJob.Timer != null)
                        {
                            // Dispose does not wait for a callback that is already running;
                            // setting Timer to null below is what stops that callback from
                            // re-arming.
                            workJob.Timer.Dispose();
                            workJob.Timer = null;
                        }
                    }
                    // Lets a later Start create new timers.
                    _isStart = false;
                }
                else
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "YS数据汇总作业-Stop", "定期时尚未启动");
                }
            }

            // Returns true even when nothing was started.
            return true;
        }

        /// <summary>
        /// Read without the lock, so it may briefly lag a concurrent Start or Stop.
        /// </summary>
        public bool IsStart()
        {
            return _isStart;
        }

        /// <summary>
        /// Has an empty body and ignores model.
        /// </summary>
        public void Put<T>(T model)
        {

        }
        #endregion

        #region 私有类定义

        /// <summary>
        /// Keeps string check values by key under a lock on the instance, and offers static helpers
        /// that turn an entity or a set of strings into an MD5 hash for comparison.
        /// </summary>
        public class DataUploadCheck
        {
            /// <summary>
            /// Key name exposed for callers of SetCheck and GetCheck.
            /// </summary>
            public static readonly string custbranch = "custbranch";

            /// <summary>
            /// Read and written only inside lock(this).
            /// </summary>
            private Dictionary<string, string> _checkDic = new Dictionary<string, string>();

            public DataUploadCheck()
            {
            }

            /// <summary>
            /// Inserts the key or overwrites its existing value; the last call for a key wins.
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
            /// Returns null when the key has never been set.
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
            /// XML-serializes the entity with XmlSerializer for T, reads the text back and hashes
            /// it, so two entities with the same serialized content give the same value.
            /// </summary>
            public static string CalCheckVal<T>(T entity)
            {
                string val = null;
                MemoryStream ms = new MemoryStream();
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(ms, entity);
                // Rewinds the stream so the reader starts at the beginning of the XML just
                // written.
                if (ms.Length > 0)
                {
                    ms.Position = 0;
                }
                using (StreamReader sr = new StreamReader(ms))
                {
                    val = sr.ReadToEnd();
                }

                // The hash of the whole XML text is the check value.
                return MD5Helper.GetMd5Hash(val);
            }

            /// <summary>
            /// Joins the strings with no separator before hashing, so {"ab","c"} and {"a","bc"}
            /// give the same value; null elements append nothing.
            /// </summary>
            public static string CalCombineVal(string[] strs)
            {
                StringBuilder sb = new StringBuilder();
                foreach (var s in strs)
                {
                    sb.Append(s);
                }
                return MD5Helper.GetMd5Hash(sb.ToString());
            }
        }

        #endregion
    }
}
