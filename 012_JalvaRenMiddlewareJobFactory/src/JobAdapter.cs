/*
 * Starts and stops the program's background jobs from the current system settings and the
 * per-product app config. StartJob first runs the special-sale order jobs. It then starts each
 * optional job only when its shop app switch equals "1" and the matching config entry carries the
 * needed script, URL or flag. Branch sync and database backup jobs are started with no condition
 * at the end. The data-upload job comes from JobManager, which caches one instance, so StopJob
 * stops the same object StartJob started, and both gate it through IsOpenWorkJob.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Job.Imp;
using System;
using System.Linq;

namespace JalvaRen.Middleware.Job.Factory
{
    /// <summary>
    /// JOB启动定义
    /// </summary>
    public class JobAdapter
    {
        //初始化
        static JobAdapter()
        { }

        /// <summary>
        /// 开始工作
        /// </summary>
        public static void StartJob()
        {
            // Runs before every other job and reads the PDA config, not the base app config used
            // below.
            BeginProcessXQOrder();
            //数据上报
            if (!string.IsNullOrWhiteSpace(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo?.AppInfoSet?.BoosApp))
            {
                // Only the exact value "1" enables the upload; any other non-blank value skips it,
                // as does a product code that IsOpenWorkJob rejects.
                if (SystemSetConfigHelper.Current.SystemSetModel.ShopInfo?.AppInfoSet?.BoosApp == "1" && IsOpenWorkJob())
                {
                    JobManager.Current.GetDataUploadWorkJob(SystemSetConfigHelper.Current.SystemSetModel.Product.Code).Start();
                }
            }

            #region 配置信息相关操作
            // One lookup shared by all later sections; it is null when no base config entry has
            // the current product code, and then each check below that reads it through ?. fails,
            // so those jobs are not started.
            var appCfgItem = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault();
            #endregion

            #region 大屏数据上报
            if (!string.IsNullOrWhiteSpace(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo?.AppInfoSet?.ScreenApp))
            {
                if (SystemSetConfigHelper.Current.SystemSetModel.ShopInfo?.AppInfoSet?.ScreenApp == "1" && appCfgItem?.VisualizationReportScript != null)
                {
                    BigScreenUploadJob.Current.Start();
                }
            }
            #endregion

            #region 进销存PDA填充临时表清空

            if (appCfgItem != null && appCfgItem.IsLoadPdaTempTableClearJob)
            {
                new PdaTempTableClearJob().Start();
            }

            #endregion

            #region 手机进销存数据上报
            if (!string.IsNullOrWhiteSpace(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo?.AppInfoSet?.SupplyApp))
            {
                if (SystemSetConfigHelper.Current.SystemSetModel.ShopInfo?.AppInfoSet?.SupplyApp == "1" && !string.IsNullOrWhiteSpace(appCfgItem?.CloudSupplyScriptUrl))
                {
                    SupplyOrderUploadJob.Current.Start();
                }
            }
            #endregion

            #region 短信发送Job
            // Needs both a non-blank ERP script URL and the IsMessage flag; IsMessage is read only
            // after the ?. check has shown appCfgItem exists.
            if (!string.IsNullOrWhiteSpace(appCfgItem?.ERPScripUrl) && appCfgItem.IsMessage)
            {
                SendMessageJob.Current.Start();
            }
            #endregion

            #region 数据魔盒上报
            if (!string.IsNullOrWhiteSpace(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo?.AppInfoSet?.DatacubeApp))
            {
                if(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo?.AppInfoSet?.DatacubeApp == "1" && !string.IsNullOrWhiteSpace(appCfgItem?.CurrencyReportScript))
                {
                    CurrencyReportJob.Current.Start();
                }
            }

            #endregion
            // This job and the database backup-restore job below start on every call regardless of
            // settings; for the latter a null client code converts to 0, and a missing shop or
            // product code is passed on as null.
            BranchInfoSyncJob.Current.Start();
            // 数据库备份还原
            ErpDBTableBakAndRestoreJob.GetInstance(SystemCacheHelper.Current?.ConnectionString, Convert.ToInt32(SystemSetConfigHelper.Current?.SystemSetModel?.ShopInfo?.ClientInfoSet?.ClientCode), SystemSetConfigHelper.Current?.SystemSetModel?.ShopInfo?.ShopInfoSet?.ShopCode, SystemSetConfigHelper.Current?.SystemSetModel?.Product?.Code).Start();
        }

        /// <summary>
        /// 开启特卖数据定时处理
        /// </summary>
        private static void BeginProcessXQOrder()
        {
            var code = SystemSetConfigHelper.Current?.SystemSetModel?.Product?.Code;
            if (!string.IsNullOrWhiteSpace(code))
            {
                // Takes the first PDA config entry for the product; the two jobs below start
                // independently, each on its own script URL, so both, one or neither may run.
                var pdaCfgItem = PDAConfigHelper.Current?.ConfigItems?.Where(r => r.ProductCode == code)?.FirstOrDefault();
                if (pdaCfgItem != null)
                {
                    if (!string.IsNullOrWhiteSpace(pdaCfgItem?.InitDBScriptUrl))
                    {
                        ProcessXQOrderJob.Current.Start();
                    }
                }
                if (pdaCfgItem != null)
                {
                    if (!string.IsNullOrWhiteSpace(pdaCfgItem?.MerchantAssistantSqlUrl))
                    {
                        ProcessXQOrderDWTJob.Current.Start();
                    }
                }
            }
        }

        /// <summary>
        /// 结束工作
        /// </summary>
        public static void StopJob()
        {
            // Only the upload job is stopped here, and it is the same cached instance StartJob
            // obtained; StartJob's other jobs are not touched.
            if (IsOpenWorkJob())
            {
                JobManager.Current.GetDataUploadWorkJob(SystemSetConfigHelper.Current.SystemSetModel.Product.Code).Stop();
            }
        }
        /// <summary>
        /// 是否启动Job
        /// </summary>
        /// <returns></returns>
        private static bool IsOpenWorkJob()
        {
            bool isStart = false;
            // Codes 0, 20, 25, 26 and 1 pass directly; for example "28", though mapped in
            // JobManager, passes only if a base config entry for it has IsSummaryJob set.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "0"
                || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "20"
                || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "25"
                || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "26"
                || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "1")
            {
                isStart = true;
            }
            else if (BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code && n.IsSummaryJob).FirstOrDefault() != null)
            {
                isStart = true;
            }
            // Logged at debug level on each call, from both StartJob and StopJob.
            LogWriter.Current.WriteText(AllowLogType.Debug, "是否运行", $"isStart={isStart}");
            return isStart;
        }
    }
}
