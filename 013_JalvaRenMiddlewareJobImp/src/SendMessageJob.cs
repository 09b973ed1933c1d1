/*
 * Periodically pushes queued template messages. Start reads the job interval and then starts a
 * timer whose callback pauses the timer, runs DataUpload and re-arms it for one more shot.
 * DataUpload does nothing unless the config item for the current product has a non-blank
 * ERPScripUrl and IsMessage set to true. When both hold, it reads the pending message rows, pushes
 * each row that has an OpenID and then deletes that row. The interval lives in _syncInterval,
 * which is seeded from app settings and may be replaced by GetJobTimeInfo; Start and the callback
 * both read it.
 */
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace JalvaRen.Middleware.Job.Imp
{
    public class SendMessageJob
    {
        private static SendMessageJob _instance;
        private Timer _timer;
        /// <summary>
        /// 获得作业单例
        /// </summary>
        public static SendMessageJob Current
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SendMessageJob();
                }
                return _instance;
            }
        }
        /// <summary>
        /// 启动发送模版消息作业
        /// </summary>
        public void Start()
        {
            #region 获得作业时间间隔
            // GetWorkInterval must run before the timer is built, because the first period and
            // every later re-arm read _syncInterval. Its bool result is ignored, so a failed
            // lookup keeps the configured value.
            GetWorkInterval(ref _syncInterval);
            #endregion
            // Due time 0 runs the first pass at once. The callback then switches the timer to
            // one-shot mode, so the period given here does not govern later runs.
            _timer = new Timer(TimerCallbackJob, null, 0, _syncInterval);
        }

        private void TimerCallbackJob(object state)
        {
            // Reads the field once into a local, and does nothing if Start has not yet assigned
            // the timer.
            var tmpTimer = _timer;
            if (tmpTimer != null)
            {
                // Stops the timer while the work runs, so a slow pass cannot overlap the next
                // tick.
                tmpTimer.Change(Timeout.Infinite, 0);
                //数据上传
                DataUpload();
                // Period 0 makes the timer fire once. Re-arming after the work measures the gap
                // from the end of a pass: with 600000 ms and a 30 s pass, the next pass starts 10
                // minutes after this one ends.
                tmpTimer.Change(_syncInterval, 0);
            }
        }
        /// <summary>
        /// 发送模版消息
        /// </summary>
        private string DataUpload()
        {
            try
            {
                KmmResult<string> result = new KmmResult<string>();
                //业务字符串获得

                int ClientCode = Convert.ToInt32(Middleware.Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);

                List<Model.Data.Erp.Msgtotemp> listmt = null;

                // Both conditions must hold for the config item whose ProductCode matches the
                // current product. Otherwise the method returns without reading any rows.
                if (!string.IsNullOrWhiteSpace(Common.Imp.Sys.BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault().ERPScripUrl) && 
                    Common.Imp.Sys.BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault().IsMessage==true)
                {
                    listmt = Middleware.Business.Data.Factory.BusinessFactory.BusinessForErp().GetMsgtotempList();
                }
                else
                {
                    return null;
                }

                if (listmt !=null&& listmt.Count>0)
                {
                    foreach (var item in listmt)
                    {
                        // Rows without an OpenID are neither pushed nor deleted, so they stay
                        // queued.
                        if (!string.IsNullOrWhiteSpace(item.OpenID))
                        {
                            Middleware.Business.Data.Factory.BusinessFactory.BusinessForErp().SendMessagePush(ClientCode, item.OpenID, item.msg_first, item.msg_keyword1, item.msg_keyword2, item.msg_remark, true);
                            // The deletion does not depend on what the push call returns.
                            Middleware.Business.Data.Factory.BusinessFactory.BusinessForErp().DeleteMsgtotemp(item.MsgID);
                        }
                    }

                    Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(Common.Component.SupportComponet.Model.AllowLogType.Debug, "发送模版消息", "结束");
                }

            }
            catch (Exception ex)
            {
                // An exception ends the pass here. Rows handled before it are already deleted, and
                // the rest stay for the next pass.
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "发送模版消息", ex);
            }
            return null;
        }
        /// <summary>
        /// 获取访问时间间隔
        /// </summary>
        private bool GetWorkInterval(ref int ysDataSummaryJobInterval)
        {
            bool blResult = false;
            try
            {
                var result = Middleware.Business.Data.Factory.BusinessFactory.CreateBusinessBoss().GetJobTimeInfo(Convert.ToInt32(Middleware.Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), Middleware.Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                // On code "0000" the method reports success even if no "sendmessageJob" entry is
                // found; in that case the ref value is left unchanged.
                if (result.code == "0000")
                {
                    // Logs the interval as it stood before the lookup, not the value read below.
                    Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(Common.Component.SupportComponet.Model.AllowLogType.Debug, "发送模版消息时间间隔参数", string.Format("sendmessageJobInterval={0}", ysDataSummaryJobInterval));
                    var ysDataSummaryJob = result.data.Where(n => n.JobType == "sendmessageJob").FirstOrDefault();
                    if (ysDataSummaryJob != null)
                    {
                        ysDataSummaryJobInterval = Convert.ToInt32(ysDataSummaryJob.Interval);
                    }
                    blResult = true;
                }
            }
            catch (Exception ex)
            {
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "发送模版消息时间间隔异常", ex);
            }
            return blResult;
        }
        /// <summary>
        /// 同步作业时间
        /// </summary>
        private int _syncInterval = Convert.ToInt32(ConfigurationManager.AppSettings["SendMessageInterval"] ?? "600000");//发送模版消息时间间隔
    }
}
