/*
 * Appends raw log bytes for one log type to each configured directory, rolling files over by day
 * and by size. Write resets the file index when the date changes and skips directories that are
 * unnamed or short of space. It then asks GetFileName for the first file still under the size
 * limit. Within a day the index only grows, and all directories share one index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Imp
{
    /// <summary>
    /// 一种日志类型的文件写入：写到每个目录下的当天文件夹(yyyy-MM-dd)中的
    /// “日志名_序号后缀”文件，文件超过SingleLogMaxSize(KB，0为不限)后换下一个序号。
    /// 目录所在盘剩余空间小于AllowMinDriveSize(MB)时该目录不写。
    /// </summary>
    public class BaseLog
    {
        private int _fileIndex = 0;
        private string _fileDay = string.Empty;

        public BaseLog(string logName, string logSuffix, long singleLogMaxSize, List<LogDirItemEntity> logDirs)
        {
            LogName = logName;
            LogSuffix = logSuffix;
            SingleLogMaxSize = singleLogMaxSize;
            LogDirs = logDirs;
            // 目录先建好：LogWriterEx的清理线程启动时就要列出这些目录
            foreach (LogDirItemEntity logDir in logDirs)
            {
                if (!string.IsNullOrEmpty(logDir.Dir) && !Directory.Exists(logDir.Dir))
                {
                    Directory.CreateDirectory(logDir.Dir);
                }
            }
        }

        public string LogName { get; private set; }

        public string LogSuffix { get; private set; }

        public long SingleLogMaxSize { get; private set; }

        public List<LogDirItemEntity> LogDirs { get; private set; }

        public void Write(byte[] data)
        {
            string day = DateTime.Now.ToString("yyyy-MM-dd");
            // On the first write _fileDay is empty, so the index starts at 0 for today's folder.
            if (day != _fileDay)
            {
                _fileDay = day;
                _fileIndex = 0;
            }
            foreach (LogDirItemEntity logDir in LogDirs)
            {
                if (string.IsNullOrEmpty(logDir.Dir) || !HasSpace(logDir))
                {
                    continue;
                }
                string dayDir = Path.Combine(logDir.Dir, day);
                if (!Directory.Exists(dayDir))
                {
                    Directory.CreateDirectory(dayDir);
                }
                string file = GetFileName(dayDir);
                // Append creates the file if it is missing. FileShare.ReadWrite lets log viewers
                // keep the file open during writes.
                using (FileStream fs = new FileStream(file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    fs.Write(data, 0, data.Length);
                }
            }
        }

        private string GetFileName(string dayDir)
        {
            string file = Path.Combine(dayDir, string.Format("{0}_{1}{2}", LogName, _fileIndex, LogSuffix));
            if (SingleLogMaxSize > 0)
            {
                // With SingleLogMaxSize 1024, an App_0.log of 1,048,576 bytes moves the index to
                // 1, and App_1.log is checked next. A file just under the limit still takes all of
                // data, so files can end slightly over it.
                while (File.Exists(file) && new FileInfo(file).Length >= SingleLogMaxSize * 1024)
                {
                    _fileIndex++;
                    file = Path.Combine(dayDir, string.Format("{0}_{1}{2}", LogName, _fileIndex, LogSuffix));
                }
            }
            return file;
        }

        private static bool HasSpace(LogDirItemEntity logDir)
        {
            if (logDir.AllowMinDriveSize <= 0)
            {
                return true;
            }
            try
            {
                DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(logDir.Dir)));
                // Integer division truncates to whole megabytes, so 99.9 MB free counts as 99
                // against an AllowMinDriveSize of 100.
                return drive.AvailableFreeSpace / 1024 / 1024 >= logDir.AllowMinDriveSize;
            }
            catch
            {
                // A drive that cannot be queried counts as having space, so logging goes on.
                return true;
            }
        }
    }
}
