/*
 * Periodically uploads queued cloud-supply documents. Start fetches the job interval and starts a
 * timer whose callback pauses the timer, runs DataUpload and re-arms it as a one-shot. DataUpload
 * works only when the current product's config item has a non-blank CloudSupplyScriptUrl. It reads
 * the queued deal orders, asks for the client's suppliers and keeps those whose end date is today
 * or later. If at least one such supplier remains, each queued item is uploaded according to its
 * Type and removed on success; if none remain, the queue is cleared without uploading.
 * _syncInterval is shared by Start and the callback.
 */
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace JalvaRen.Middleware.Job.Imp
{
    public class SupplyOrderUploadJob
    {
        private static SupplyOrderUploadJob _instance;
        private Timer _timer;
        /// <summary>
        /// 获得作业单例
        /// </summary>
        public static SupplyOrderUploadJob Current
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SupplyOrderUploadJob();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 启动云供应商的订单作业
        /// </summary>
        public void Start()
        {
            #region 获得作业时间间隔
            // Must run before the timer is created, because the first period and each re-arm read
            // _syncInterval. A failed lookup leaves the configured value.
            GetWorkInterval(ref _syncInterval);
            #endregion
            // Due time 0 starts the first pass immediately. After that, the callback's one-shot
            // re-arm decides the timing.
            _timer = new Timer(TimerCallbackJob, null, 0, _syncInterval);
        }

        private void TimerCallbackJob(object state)
        {
            // Local copy of the field; nothing runs until Start has assigned the timer.
            var tmpTimer = _timer;
            if (tmpTimer != null)
            {
                // Pausing before the work keeps passes from overlapping.
                tmpTimer.Change(Timeout.Infinite, 0);
                //数据上传
                DataUpload();
                // Period 0 gives a single shot, so the next pass starts _syncInterval milliseconds
                // after this one finishes.
                tmpTimer.Change(_syncInterval, 0);
            }
        }
        /// <summary>
        /// 数据同步
        /// </summary>
        private string DataUpload()
        {
            try
            {
                
                // Holds the latest upload result. Each branch in the loop overwrites it before its
                // code is tested.
                KmmResult<string> result = new KmmResult<string>();
                //业务字符串获得

                List<Model.Data.CloudSupply.DealOrderModel> dealOrderModellist = null;
                // Only the CloudSupplyScriptUrl of the config item matching the current product
                // code decides whether the pass runs. If it is blank, the method returns with
                // nothing read.
                if (!string.IsNullOrWhiteSpace(Common.Imp.Sys.BaseAppConfigHelper.Current.ConfigItems.Where(n=>n.ProductCode==Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault().CloudSupplyScriptUrl))
                {
                   dealOrderModellist = Middleware.Business.Data.Factory.BusinessFactory.CreateCloudSupply().GetDealOrderModelList();
                }
                else
                {
                   return null;
                }

                var result2 = Middleware.Business.Data.Factory.BusinessFactory.CreateCloudSupply().GetSupplyListByCust(Convert.ToInt32(Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), "2");
                // If this call does not return "0000", no item is uploaded or deleted, and the
                // queue stays as it is for the next pass.
                if (result2.code == "0000")
                {
                    if (result2.data!=null)
                    {
                         // Compares dates only, so a supplier ending today still counts. For
                         // example, an EndTime of today at 00:00 is kept, while one ending
                         // yesterday is dropped.
                         result2.data = result2.data.Where(a => a.EndTime.Date >= DateTime.Now.Date).ToList();
                        if (result2.data.Count > 0)
                        {
                            // The filtered supplier list is passed whole to every upload call.
                            foreach (var item in dealOrderModellist)
                            {
                                // "SupplyOrder" and "SupplyIn" have their own upload calls. Any
                                // other Type goes to DataUploadByReturn.
                                if (item.Type == "SupplyOrder")
                                {
                                    result = Middleware.Business.Data.Factory.BusinessFactory.CreateCloudSupply().DataUploadByOrder(Convert.ToInt32(Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), item.OrderId, result2.data);
                                }
                                else if (item.Type == "SupplyIn")
                                {
                                    result = Middleware.Business.Data.Factory.BusinessFactory.CreateCloudSupply().DataUploadByIn(Convert.ToInt32(Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), item.OrderId, result2.data);
                                }
                                else
                                {
                                    result = Middleware.Business.Data.Factory.BusinessFactory.CreateCloudSupply().DataUploadByReturn(Convert.ToInt32(Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), item.OrderId, result2.data);
                                } if (result.code == "0000")
                                {
                                    // Only items whose upload returned "0000" are removed; the
                                    // rest stay queued for a later pass.
                                    Middleware.Business.Data.Factory.BusinessFactory.CreateCloudSupply().DeleteDealOrderModel(item.Id);
                                }
                            }
                        }
                        else
                        {
                            // No supplier is still active, so the queued items are dropped without
                            // being uploaded.
                            foreach (var item in dealOrderModellist)
                            {
                                Middleware.Business.Data.Factory.BusinessFactory.CreateCloudSupply().DeleteDealOrderModel(item.Id);
                            }
                        }
                      
                    }
                    else
                    {
                        // Same as above, for the case where the supplier list is null.
                        foreach (var item in dealOrderModellist)
                        {
                            Middleware.Business.Data.Factory.BusinessFactory.CreateCloudSupply().DeleteDealOrderModel(item.Id);
                        }
                    }
                   
                }
               
                // Written at the end of every pass that gets this far, whether or not anything was
                // uploaded.
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(Common.Component.SupportComponet.Model.AllowLogType.Debug, "供应链订单上传-DataUpload", "结束");

            }
            catch (Exception ex)
            {
                // An exception ends the pass. Items already deleted stay deleted, and the rest
                // remain queued.
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "供应链订单上传-DataUpload", ex);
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
                // Success is reported on code "0000" even when no "supplySyncJob" entry exists; in
                // that case the ref value keeps its prior value.
                if (result.code == "0000")
                {
                    // Logs the interval before it is replaced below.
                    Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(Common.Component.SupportComponet.Model.AllowLogType.Debug, "获得供应链作业时间间隔参数", string.Format("supplySyncJobInterval={0}", ysDataSummaryJobInterval));
                    var ysDataSummaryJob = result.data.Where(n => n.JobType == "supplySyncJob").FirstOrDefault();
                    if (ysDataSummaryJob != null)
                    {
                        // The server's Interval is converted to int and used as milliseconds by
                        // the timer.
                        ysDataSummaryJobInterval = Convert.ToInt32(ysDataSummaryJob.Interval);
                    }
                    blResult = true;
                }
            }
            catch (Exception ex)
            {
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "获得供应链作业时间间隔异常", ex);
            }
            return blResult;
        }

        /// <summary>
        /// 同步作业时间
        /// </summary>
        private int _syncInterval = Convert.ToInt32(ConfigurationManager.AppSettings["SupplyOrderWorkInterval"] ?? "600000");
    }
}
