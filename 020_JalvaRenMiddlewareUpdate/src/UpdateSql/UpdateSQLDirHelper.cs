/*
 * Resolves the fixed locations under the application base directory that the update code relies
 * on: the downloaded SQL zip, the update archive, the SQL script folder, the SQL backup folder,
 * and a backup folder named by the UpdateBackupDir app setting. A single lazily created instance
 * is shared through Current. Each getter rebuilds its path on every read and neither checks nor
 * creates anything on disk. If building the path throws, the getter writes the stack trace and
 * message to the PDA log and rethrows.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.Configuration;
using System.IO;

namespace JalvaRen.Middleware.Update.UpdateSql
{
    public class UpdateSQLDirHelper
    {
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        static public UpdateSQLDirHelper Current
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new UpdateSQLDirHelper();
                        }
                    }
                }
                return _instance;
            }
        }
        /// <summary>
        /// Private so that Current is the only way to obtain an instance.
        /// </summary>
        private UpdateSQLDirHelper()
        { }

        /// <summary>
        /// 下载路径
        /// </summary>
        public string DownTempFile
        {
            get
            {
                try
                {
                    return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TempSQL.zip");
                }
                catch (Exception ex)
                {

                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:DownTempFile", "DownTempFile，DownTempFile:" + ex.StackTrace + ex.Message);
                    throw ex;
                }
            }
        }
        /// <summary>
        /// 下载的压缩包
        /// </summary>
        public string UpdateTempRar
        {
            get
            {
                try
                {
                    // Going through DirectoryInfo.FullName turns the base directory into an
                    // absolute path before the file name is appended.
                    return Path.Combine(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).FullName.ToString(), "UpdateTemp.rar");
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CommUpgrade", string.Format("CommUpgrade，updateInfoRet:{0}", ex.StackTrace + ex.Message));
                    throw ex;
                }
            }
        }
        /// <summary>
        /// 脚本路径
        /// </summary>
        public string UpdateSQLDir
        {
            get
            {
                try
                {
                    // Only resolves the SQL folder's absolute path; DirectoryInfo does not create
                    // the folder, so callers must check or create it themselves.
                    return new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQL")).FullName.ToString();
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CommUpgrade", string.Format("CommUpgrade，updateInfoRet:{0}", ex.StackTrace + ex.Message));
                    throw ex;
                }
            }
        }
        /// <summary>
        /// 备份路径
        /// </summary>
        public string BakSQLDir
        {
            get
            {
                try
                {
                    return new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLBak")).FullName.ToString();
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CommUpgrade", string.Format("CommUpgrade，updateInfoRet:{0}", ex.StackTrace + ex.Message));
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 调用更新工具的路径
        /// </summary>
        public string UpdateBackupDir
        {
            get
            {
                try
                {
                    // When the UpdateBackupDir setting is absent the folder name UpdateBackupDir
                    // is used, so for a base of C:\App the result is C:\App\UpdateBackupDir.
                    return Path.Combine(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).FullName.ToString(), ConfigurationManager.AppSettings["UpdateBackupDir"] ?? "UpdateBackupDir");
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateBackupDir", string.Format("UpdateBackupDir，updateInfoRet:{0}", ex.StackTrace + ex.Message));
                    throw ex;
                }
            }
        }

        private static UpdateSQLDirHelper _instance = null;
        private static object _objLock = new object();
    }
}
