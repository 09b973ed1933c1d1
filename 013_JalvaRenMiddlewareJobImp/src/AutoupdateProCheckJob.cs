/*
 * Runs the professional-edition upgrade check on a timer, at most once per calendar day. Instance
 * lazily builds the job and reads its interval from configuration, and Start arms a timer whose
 * first tick fires immediately. Ticks share static flags: the first tick only clears IsFirstCheck,
 * and a tick on a day already recorded in CurrOperDate just re-arms. Otherwise the timer is
 * paused, the upgrade runs on a background task, and the timer is re-armed as one-shot.
 */
using System;
using JalvaRen.Middleware.Common.Component;
using System.Threading.Tasks;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System.Threading;
using JalvaRen.Middleware.Update.Upgrade;
namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// 自动更新专业版作业审核
    /// </summary>
    public class AutoupdateProCheckJob
    {
        private int _workInterval = 1000 * 60 * 60 * 2;//2小时

        System.Threading.Timer _timer = null;

        private static AutoupdateProCheckJob _instance = null;

        /// <summary>
        /// 创建单例实例
        /// </summary>
        public static AutoupdateProCheckJob Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AutoupdateProCheckJob();
                    // Falls back to 7200000 ms (2 hours) when the key is absent; a non-numeric
                    // value makes Convert.ToInt32 throw.
                    _instance._workInterval = Convert.ToInt32(AppConfig.GetValueFromAppConfigXml("AutoUpdateProCheckJobInterval") ?? "7200000");//2小时
                    IsFirstCheck = true;
                    IsActive = false;
                }
                return _instance;
            }
        }

        /// <summary>
        /// 当前作业是否处于活动状态
        /// </summary>
        public static bool IsActive
        {
            get;
            set;
        }

        /// <summary>
        /// 是否首次检查更新
        /// </summary>
        public static bool IsFirstCheck
        {
            get;
            set;
        }

        private static string CurrOperDate
        {
            get;
            set;
        }

        /// <summary>
        /// 启动作业
        /// </summary>
        public void Start()
        {
            // Due time 0 fires the first tick at once, which the IsFirstCheck branch swallows;
            // later Change calls replace the period with 0.
            _timer = new Timer(new TimerCallback(this.TimerCallbackJob), null, 0, _workInterval);
        }

        void TimerCallbackJob(object state)
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "AutoupdateProCheckJob", string.Format("IsActive={0},IsFirstCheck={1}", IsActive, IsFirstCheck));
            if (IsFirstCheck)//不开放首次检查升级
            {
                IsFirstCheck = false;
                return;
            }

            // Compares date strings, so once an upgrade starts at 10:00, every tick until midnight
            // takes this branch.
            if (CurrOperDate == DateTime.Now.ToString("yyyy-MM-dd"))//一天检查一次
            {
                // A skipped tick re-arms the one-shot timer as well.
                _timer?.Change(_workInterval, 0);
                return;
            }

            if (_timer != null)
            {
                // Paused while deciding, so no further tick fires until the re-arm below.
                _timer.Change(Timeout.Infinite, 0);
                if (!IsActive)
                {
                    if (CommUpgrade.IsCloseUpgrade != "1")//是否关闭升级
                    {
                        Task.Factory.StartNew(() =>
                        {
                            IsActive = true;
                            // Set before the upgrade runs, so ticks during a long upgrade are also
                            // caught by the date check.
                            CurrOperDate = DateTime.Now.ToString("yyyy-MM-dd");

                            CommUpgrade.CreateUpgradeInstanse().BeginUpgrade(JalvaRen.Middleware.Update.Upgrade.UpgradeType.Pro);
                            IsActive = false;
                        });
                    }
                }
                _timer.Change(_workInterval, 0);
            }
        }
    }
}
