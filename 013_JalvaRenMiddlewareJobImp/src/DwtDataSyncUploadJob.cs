/*
 * Once a day, collects cloud-order account ids from the local database and sends them to the
 * server as binding info, each stamped with a numeric client code. For product code "15" it walks
 * every configured part, finds that part's data part by client code and queries with its
 * connection string. For any other product it makes one query with no connection string. The timer
 * callback pauses the timer, runs the sync and rearms it, so runs do not overlap.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// 店务通数据同步
    /// </summary>
    public class DwtDataSyncUploadJob
    {
        /// <summary>
        /// Private, so instances come only from Current.
        /// </summary>
        private DwtDataSyncUploadJob() { }
        /// <summary>
        /// 店务通数据同步
        /// </summary>
        private static DwtDataSyncUploadJob _instance;
        /// <summary>
        /// 获取实例
        /// </summary>
        public static DwtDataSyncUploadJob Current
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DwtDataSyncUploadJob();
                }
                return _instance;
            }
        }
        /// <summary>
        /// 定时器
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// 工作间隔
        /// </summary>
        private int _workInterval = 1 * 24 * 60 * 60 * 1000; //1天
        /// <summary>
        /// 开启线程
        /// </summary>
        public void Start()
        {
            // Due time 0 syncs at once. After that, the callback rearms the timer one day
            // (86,400,000 ms) after each run ends, so start times drift by the length of each run.
            _timer = new Timer(TimerCallbackJob, null, 0, _workInterval);
        }

        /// <summary>
        /// 定时器作业
        /// </summary>
        /// <param name="state"></param>
        private void TimerCallbackJob(object state)
        {
            var timer = _timer;
            if (timer != null)
            {
                // Pausing during the sync keeps a slow run from overlapping the next tick.
                // Exceptions are caught inside DwtDataSyncUpload, so the rearm below is reached.
                timer.Change(Timeout.Infinite, 0);
                //数据需要同步到服务器端
                DwtDataSyncUpload();
                timer.Change(_workInterval, 0);
            }

        }

        private void DwtDataSyncUpload()
        {
            try
            {
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    var partInfos = BusinessFactory.CreateBusinessPart().GetDataPartList();
                    DataPartModel partModel = null;
                    List<CustInfo> customerList = new List<CustInfo>();
                    // Parts with no matching data part or no accounts are skipped. An exception in
                    // one part ends the whole run, so later parts wait until the next day.
                    foreach (var custId in SystemSetConfigHelper.Current.SystemSetPartModel.Keys)
                    {
                        // Matches on BOSSCustId equal to the part's client code; the first match
                        // supplies ServerLinkStr for the query.
                        partModel = partInfos.Where(n => n.BOSSCustId == SystemSetConfigHelper.Current.SystemSetPartModel[custId].ShopInfo.ClientInfoSet.ClientCode).FirstOrDefault();
                        if (partModel != null)
                        {
                            var cloudOrderAccounts = BusinessFactory.CreateBusinessBase().SelectCloudOrderAccountId(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, partModel.ServerLinkStr);
                            if (cloudOrderAccounts != null && cloudOrderAccounts.Count > 0)
                            {
                                // Every account is stamped with its part's own client code
                                // before it is sent.
                                cloudOrderAccounts.ForEach(n => n.CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetPartModel[custId].ShopInfo.ClientInfoSet.ClientCode));
                                var rs = BusinessFactory.CreateBusinessBoss().SetBindingAccountInfo(cloudOrderAccounts);
                                LogWriter.Current.WriteObject(AllowLogType.Debug, "同步店务通数据", rs);
                            }
                        }
                    }
                }
                else
                {
                    // Passes a null connection string for the single-store case.
                    var cloudOrderAccounts = BusinessFactory.CreateBusinessBase().SelectCloudOrderAccountId(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null);
                    if (cloudOrderAccounts != null && cloudOrderAccounts.Count > 0)

                    {
                        // Convert.ToInt32 throws on a non-numeric client code; the catch below
                        // then logs it and nothing is sent.
                        cloudOrderAccounts.ForEach(n => n.CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode));
                        var rs = BusinessFactory.CreateBusinessBoss().SetBindingAccountInfo(cloudOrderAccounts);
                        LogWriter.Current.WriteObject(AllowLogType.Debug, "同步店务通数据", rs);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "店务通信息同步异常!", ex);
            }
        }

        /// <summary>
        /// Reads from the stream's current position to its end with a StreamReader, which defaults
        /// to UTF-8 and detects a byte-order mark.
        /// </summary>
        public static string StreamToString(Stream stream)
        {
            return new StreamReader(stream).ReadToEnd();
        }
    }
}
