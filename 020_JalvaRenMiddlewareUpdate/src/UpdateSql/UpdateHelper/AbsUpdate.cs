/*
 * Base of the SQL script update variants, and home of the shared server check. Create picks the
 * menu or the job family. Each family's Create calls GetYunShangSqlVersionInfo, which sends the
 * local script version to the server. It then returns a subclass whose BeginUpdateSql prompts the
 * user, updates silently, or does nothing.
 */
using System;
using System.Windows;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.UI.Control;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Update.Upgrade;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Update.UpdateSql.UpdateHelper
{
    public class AbsUpdate
    {
        /// <summary>
        /// 更新脚本版本
        /// </summary>
        public static AbsUpdate Create(IUpdateWin win,UpdateSoruce Sorce)
        {
            // Any value other than Menu, including Job, takes the job path, and win is then
            // unused.
            if (Sorce == UpdateSoruce.Menu)
                return MenuUpdateHelper.MenuUpdate.Create(win);

            return JobUpdateHelper.JobUpdate.Create();
        }
        /// <summary>
        /// 获取检测信息
        /// </summary>
        public static CheckSqlVersionResModel GetYunShangSqlVersionInfo()
        {
            // Clearing the singleton forces Version.xml to be read again, so the version sent is
            // the one on disk now rather than a cached one.
            SqlVersionLoader.Current = null;
            SqlVersionLoader.Current.Load();
            var currentSqlVer = SqlVersionLoader.Current.CurrentVersion;
            try
            {
                var checkResModel = AutoupdateBI.CheckSqlVersion(JsonConvert.SerializeObject(new
                {
                    p = SystemSetConfigHelper.Current.SystemSetModel.Product.Code,
                    v = (currentSqlVer.VersionCode ?? "----")
                }));
                if (checkResModel.code == "0000")
                {
                    return checkResModel.data;
                }
                LogWriter.Current.WriteText(AllowLogType.Debug, "GetDownLoadUrl-Start", "远程获取检测信息失败");
                throw new Exception(checkResModel.msg);
            }
            catch (Exception ex)
            {
                // Any failure, whether a response code other than "0000" or a call error, ends
                // here and yields IsNeedUpdate false, so callers get the no-update variant.
                LogWriter.Current.WriteText(AllowLogType.Debug, "GetDownLoadUrl", ex.Message + "," + ex.StackTrace);
                return new CheckSqlVersionResModel()
                {
                    IsNeedUpdate = false
                };
            }
        }

        public virtual bool BeginUpdateSql()
        {
            return true;
        }
    }

    public enum UpdateSoruce
    {
        Menu = 1,

        Job = 2
    }
}
