/*
 * Uploads this shop's summary record on a timer. Start reads the interval from the server's
 * "CurrencyReportJob" job-time entry, falling back to the SummaryRecordInterval app setting or
 * 600000 ms. It then starts a timer whose callback pauses it, runs DataUpload and rearms it once.
 * DataUpload fetches summary records only when the product's CurrencyReportScript is set, picks
 * the record for this shop and sends it with the numeric client code attached.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.CurrencyReport;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Threading;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// 数据魔方-汇总记录作业
    /// </summary>
    public class CurrencyReportJob
    {
        /// <summary>
        ///实例化对象
        /// </summary>
        private static CurrencyReportJob _instance;
        /// <summary>
        /// 响应数据魔方-汇总记录作业请求
        /// </summary>
        public static CurrencyReportJob Current
        {
            get
            {
                if (_instance == null)
                {
                    // Created lazily on first access; later calls return the same instance.
                    _instance = new CurrencyReportJob();
                }
                return _instance;
            }
        }
        /// <summary>
        /// 定时器
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// 执行时间间隔
        /// </summary>
        private int _syncInterval = Convert.ToInt32(ConfigurationManager.AppSettings["SummaryRecordInterval"] ?? "600000");
        /// <summary>
        /// 开启定时器
        /// </summary>
        public void Start()
        {
            //获得作业时间间隔(记录上传时间间隔)
            this.GetWorkInterval(ref this._syncInterval);
            // Due time 0 runs the first upload at once. After that run the period is replaced by
            // the one-shot rearm in the callback.
            _timer = new Timer(TimerCallbackJob, null, 0, _syncInterval);

        }

        /// <summary>
        /// 执行定时器作业
        /// </summary>
        /// <param name="state"></param>
        private void TimerCallbackJob(Object state)
        {
            // Reads _timer into a local so the pause and the rearm act on the same timer object.
            var timer = _timer;
            if (timer != null)
            {
                // Disabling the timer during the upload keeps runs from overlapping, and the next
                // run begins _syncInterval ms after this one ends. DataUpload catches its own
                // exceptions, so the rearm is reached.
                timer.Change(Timeout.Infinite, 0);
                DataUpload();
                timer.Change(_syncInterval, 0);
            }
        }
        /// <summary>
        /// 同步业务数据到boss
        /// </summary>
        /// <returns></returns>
        private string DataUpload()
        {
            try
            {
                KmmResult<string> result = new KmmResult<string>();
                
                //记录汇总快照
                int custId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                List<SummaryRecord> da = null;
                SummaryRecord d = null;
                SummaryRecordM dataM = new SummaryRecordM();
               // Records are fetched only when the product's config has a non-blank
               // CurrencyReportScript; otherwise nothing is uploaded this tick.
               string Script = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode== SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault().CurrencyReportScript;
               if (!string.IsNullOrWhiteSpace(Script))
               {
                   da = BusinessFactory.BusinessCurrencyReport().GetSummaryRecordList();
                   LogWriter.Current.WriteText(AllowLogType.Debug, "数据魔方获取数据", "");
               }
               else
               {
                   LogWriter.Current.WriteText(AllowLogType.Debug, "魔方数据为空", "");
                   return null;
               }
    
                if (da != null && da.Count > 0)
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "魔方数据为空1", "");
                    // Branch_no is trimmed before the comparison, so a padded value such as "001
                    // " matches shop code "001". Only the first match is uploaded.
                    d = da.Where(a => a.Branch_no.Trim() == SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode)?.FirstOrDefault();//根据门店取出当前门店的汇总记录
                    if (d != null)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Debug, "魔方数据Record", "");
                        d.CustId = custId;
                        dataM.Record = d;
                        // Record refers to d itself, so this trims d's branch number before
                        // upload.
                        dataM.Record.Branch_no = d.Branch_no.Trim();
                        var resultStr = BusinessFactory.BusinessCurrencyReport().SetSummaryRecord(dataM);
                        if (resultStr.IsOk)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "数据魔方汇总记录上传", "结束");
                        }
                    }
                }

                
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "数据魔方汇总记录上传", ex);
            }
            // Always returns null; the callback does not use the value.
            return null;
        }
        /// <summary>
        /// 获得作业时间间隔
        /// </summary>
        /// <param name="ysDataSummaryJobInterval"></param>
        /// <returns></returns>
        private bool GetWorkInterval(ref int ysDataSummaryJobInterval)
        {
            // Returns true when the response code is "0000". The ref interval changes only when a
            // "CurrencyReportJob" entry exists. Exceptions are logged and leave the interval
            // unchanged.
            bool result = false;
            try
            {
                var JobTimeInfos = BusinessFactory.CreateBusinessBoss().GetJobTimeInfo(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                if (JobTimeInfos.code == "0000")
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "数据魔方汇总记录上传时间间隔参数", string.Format("SummaryRecordIntervalJob={0}", ysDataSummaryJobInterval));
                    var JobTimeModel = JobTimeInfos.data.Where(n => n.JobType == "CurrencyReportJob" ).FirstOrDefault();
                    if (JobTimeModel != null)
                    {
                        ysDataSummaryJobInterval = Convert.ToInt32(JobTimeModel.Interval);
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "数据魔方汇总记录上传时间间隔异常", ex);
            }
            return result;
        }
     }
}
