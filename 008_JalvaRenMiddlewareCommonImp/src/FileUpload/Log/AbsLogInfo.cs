/*
 * Turns one day's log folder into a zip file that is ready for upload. CreateLogInfo picks a
 * subclass from the date and from whether that day's zip already exists, then fills in the root
 * folder, the date and the zip path. When the chosen subclass is a NozipLog, it zips before
 * returning. IsLogExist is left to each subclass, and GetFileSize reads the zip that LogFilesPath
 * names.
 */
using System;
using System.IO;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
    /// <summary>
    /// 一天的日志：日志写在LogRootDir下的yyyy-MM-dd文件夹中，上传的是同目录的yyyy-MM-dd.zip(LogFilesPath)。
    /// CreateLogInfo按日期选类型：当天的日志每次重新压缩(TodayLog)，已有压缩包的直接上传(ZipLog)，
    /// 其余先压缩再上传(NoTodayNozipLog)。
    /// </summary>
    public abstract class AbsLogInfo
    {
        /// <summary>
        /// 日志根目录：程序目录下的Log
        /// </summary>
        public string LogRootDir { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        /// <summary>
        /// 要上传的日志日期
        /// </summary>
        public DateTime UploadTime { get; set; }

        /// <summary>
        /// 日志压缩包路径：LogRootDir\yyyy-MM-dd.zip
        /// </summary>
        public string LogFilesPath { get; set; }

        public abstract bool IsLogExist();

        /// <summary>
        /// 压缩包的字节数
        /// </summary>
        public long GetFileSize()
        {
            // Throws FileNotFoundException when no zip exists at LogFilesPath, so call it only
            // after the zip has been made.
            return new FileInfo(LogFilesPath).Length;
        }

        /// <summary>
        /// 取得logTime那天的日志，未压缩的先压缩，返回后LogFilesPath指向压缩包
        /// </summary>
        public static AbsLogInfo CreateLogInfo(DateTime logTime)
        {
            AbsLogInfo logInfo;
            string rootDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            string zipPath = Path.Combine(rootDir, logTime.ToString("yyyy-MM-dd") + ".zip");
            // The today check runs before the zip check, so today's log never becomes a ZipLog,
            // even when a zip for today already exists.
            if (logTime.Date == DateTime.Today)
            {
                logInfo = new TodayLog();
            }
            else if (File.Exists(zipPath))
            {
                logInfo = new ZipLog();
            }
            else
            {
                logInfo = new NoTodayNozipLog();
            }
            logInfo.LogRootDir = rootDir;
            logInfo.UploadTime = logTime;
            logInfo.LogFilesPath = zipPath;

            if (logInfo is NozipLog)
            {
                ((NozipLog)logInfo).ToZipFile();
            }
            return logInfo;
        }
    }
}
