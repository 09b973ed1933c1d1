/*
 * Runs an online SQL-script update check at start and then repeatedly, through a lazily created
 * shared instance. The interval comes from the UpdateSqlJobJob app setting and defaults to
 * 21600000 ms, or six hours. Each callback disarms the timer, runs UpdateSql and re-arms it as a
 * one-shot, so the interval is counted from the end of each run.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Update.UpdateSql.UpdateHelper;
using System;
using System.Configuration;
using System.Threading;
using System.Xml.Serialization;

namespace JalvaRen.Middleware.Job.Imp
{
    /// <summary>
    /// 更新脚本 作业
    /// </summary>
    public class UpdateSqlJob
    {
        #region 字段/属性
        //同步间隔
        int _syncInterval = System.Convert.ToInt32(ConfigurationManager.AppSettings["UpdateSqlJobJob"] ?? 21600000.ToString());

        /// <summary>
        /// Created on the first read of Instance; the constructor is public as well.
        /// </summary>
        private static UpdateSqlJob instanse;
        public static UpdateSqlJob Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new UpdateSqlJob();
                }
                return instanse;
            }
        }
        public UpdateSqlJob() { }

        Timer _timer = null;
        #endregion

        public void Start()
        {
            // A non-numeric app setting makes Convert.ToInt32 throw as soon as the object is
            // constructed, before Start is reached.
            _timer = new Timer(this.TimerCallbackJob, null, 0, _syncInterval);
        }

        private void TimerCallbackJob(object state)
        {
            // Both Change calls go through this local copy, so they act on the same timer.
            Timer tm = _timer;
            if (tm != null)
            {
                tm.Change(Timeout.Infinite, 0);
                UpdateSql();
                // UpdateSql catches every exception, so this re-arm runs even when the update
                // fails.
                tm.Change(_syncInterval, 0);
            }
        }
        private void UpdateSql()
        {
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "检测线上是否有脚本更新 UpdateSql", "检测线上是否有脚本更新，作业开始：");
                JalvaRen.Middleware.Update.UpdateSql.UpdateHelper.JobUpdateHelper.JobUpdate.Create().BeginUpdateSql();
            }
            catch (Exception outEx)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "检测线上是否有脚本更新 UpdateSql 异常：", outEx);
            }
        }
    }
}
