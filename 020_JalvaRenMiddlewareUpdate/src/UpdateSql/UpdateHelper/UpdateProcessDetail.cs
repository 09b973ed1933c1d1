/*
 * Downloads a zipped SQL script package, swaps it into the script directory with a backup, then
 * runs the scripts. BeginUpdateSql does the steps in order: download to DownTempFile, UnZip, back
 * up UpdateSQLDir into BakSQLDir, and replace the files. Only after the replacement succeeds does
 * it delete the backup, report status when asked, and execute the scripts. A failure before that
 * point triggers RollBackSourceFile, and no exception escapes BeginUpdateSql.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Business.Data;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Update.UpdateSql.UpdateHelper
{
    public class UpdateProcessDetail
    {
        #region 更新当前版本

        public static UpdateProcessDetail Create()
        {
            return new UpdateProcessDetail();
        }
        /// <summary>
        /// These three paths are read from UpdateSQLDirHelper.Current when the instance is
        /// constructed.
        /// </summary>
        public string DownTempFile = UpdateSQLDirHelper.Current.DownTempFile;
        public string UpdateSQLDir = UpdateSQLDirHelper.Current.UpdateSQLDir;
        public string BakSQLDir = UpdateSQLDirHelper.Current.BakSQLDir;

        public string DownLoadUrl { get; set; }

        public void BeginUpdateSql(int cmdId)
        {
            // This flag becomes true only after UpdateReplace returns, so the finally block runs
            // cleanup and scripts only after a complete replacement.
            bool updated = false;
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "更新版本信息校验...", "更新版本信息校验...");

                // An empty or whitespace URL ends the run quietly; updated stays false, so the
                // finally block does nothing.
                if (string.IsNullOrWhiteSpace(DownLoadUrl))
                {
                    return;
                }

                LogWriter.Current.WriteText(AllowLogType.Pda, "开始下载文件...", "开始下载文件...");
                try
                {
                    HttpHelper.HttpDownload(DownLoadUrl, DownTempFile);
                }
                catch (Exception exp)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "文件下载失败...", "文件下载失败...");
                    throw exp;
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "开始解压包文件...", "开始解压包文件...");
                string updateFile = UnZip(DownTempFile);

                LogWriter.Current.WriteText(AllowLogType.Pda, "开始备份源文件...", "开始备份源文件...");
                FileHelper.BackupSourceFile(UpdateSQLDir, BakSQLDir, updateFile);

                LogWriter.Current.WriteText(AllowLogType.Pda, "开始替换更新文件...", "开始替换更新文件...");
                FileHelper.UpdateReplace(UpdateSQLDir, updateFile);
                updated = true;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "BeginUpdateSql-Start1", ex.Message + "," + ex.StackTrace);
                try
                {
                    // Copies BakSQLDir back over UpdateSQLDir; a rollback error is only logged, so
                    // it does not replace the first error.
                    RollBackSourceFile();
                }
                catch (Exception err)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "BeginUpdateSql-Start", err.Message + "," + err.StackTrace);
                }
            }
            finally
            {
                if (updated)
                {
                    try
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "开始删除备份文件...", "开始删除备份文件...");
                        // The backup is removed before the scripts run, so a failure in
                        // DataUploadScript below is logged but not rolled back.
                        DeleteBackupSourceFile(BakSQLDir);
                        // A cmdId of 0, as JobSilentUpdate passes, skips the report; any other id
                        // is sent through UpdateTcpStatus.
                        if (cmdId != 0)
                        {
                            UpdateTcpStatus(cmdId);
                        }
                        LogWriter.Current.WriteText(AllowLogType.Pda, "开始执行脚本...", "开始执行脚本...");
                        BusinessFactory.CreateBusinessScript().DataUploadScript();
                        LogWriter.Current.WriteText(AllowLogType.Pda, "脚本更新成功...", "脚本更新成功...");
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "CheckUpdateInfo-Start", ex.Message + "," + ex.StackTrace);
                    }
                }
            }
        }
        

        public string UnZip(string packageFile)
        {
            try
            {
                // For a base directory of C:\App\ this gives C:\App\UpdateSQLRoot_DIR, and every
                // run extracts into that same folder.
                string updatePath = string.Format("{0}_DIR", Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"UpdateSQLRoot"));
                ZipUtil.UnZipFile(packageFile, updatePath);
                // The package is deleted only after extraction succeeds; if extraction fails, it
                // stays at DownTempFile.
                File.Delete(packageFile);
                return updatePath;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "UnZip", ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }

        public void RollBackSourceFile()
        {
            // The directories come from UpdateSQLDirHelper.Current, not from this instance's
            // fields, and nothing is copied unless both directories exist.
            string alalyzepath = UpdateSQLDirHelper.Current.UpdateSQLDir;
            string destPath = UpdateSQLDirHelper.Current.BakSQLDir;
            if (Directory.Exists(destPath) && Directory.Exists(alalyzepath))
            {
                FileHelper.CopyDirectory(destPath, alalyzepath);
            }
        }

        public void DeleteBackupSourceFile(string path)
        {
            LogWriter.Current.WriteText(AllowLogType.Debug, "DeleteBackupSourceFile", "DeleteBackupSourceFile:" + path);
            try
            {
                // A recursive delete; any error is logged and swallowed, so the script run that
                // follows still happens.
                Directory.Delete(path, true);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "DeleteBackupSourceFile", ex.Message + "," + ex.StackTrace);
            }
        }

        public void UpdateTcpStatus(int cmdId)
        {
            // The request carries the command id and a fixed Status of 2; it is logged as JSON and
            // then sent.
            var reqObj = new ReqTemp()
            {
                Id = cmdId,
                Status = 2
            };
            LogWriter.Current.WriteText(AllowLogType.Pda, "UpdateSql:", "Update,UpdateTcpStatus: reqObj:" + JsonConvert.SerializeObject(reqObj));
            new UpdateTcpStatus("").GetBossData(reqObj);
        }
        #endregion
    }
}
