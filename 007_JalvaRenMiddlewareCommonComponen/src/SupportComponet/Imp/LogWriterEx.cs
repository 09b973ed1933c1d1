/*
 * Writes formatted log entries to per-type logs that are configured in an XML file, and prunes old
 * log folders in the background. On creation, the single instance loads the config, which builds
 * the list of enabled types and a BaseLog for each type that has directories; it then starts a
 * background cleanup thread. The three Write methods turn an object, an exception or text into a
 * common text block with LogFormatConvert and hand it to WriteMsg under one shared lock, and every
 * failure inside them is swallowed. Once a day the cleanup thread zips dated day folders and
 * deletes old zip archives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Imp
{
    public class LogWriterEx
    {
        /// <summary>
        /// volatile, together with the double-checked lock in Current, ensures other threads see a
        /// fully built instance.
        /// </summary>
        private static volatile LogWriterEx _instance = null;

        private static object _objLock = new object();
        private Thread _clearLogThread;

        /// <summary>
        /// Serialises every WriteMsg call, so entries from different threads never interleave in a
        /// log file.
        /// </summary>
        private static object _objLockW = new object();

        private bool _logEncrpyt;
        /// <summary>
        /// Holds the enabled types in config order, without duplicates.
        /// </summary>
        private List<AllowLogType> _allowLogType = new List<AllowLogType>(5);
        private string _xmlFile = AppConfig.LogConfig;
        /// <summary>
        /// Only types with at least one configured directory get an entry here.
        /// </summary>
        private Dictionary<AllowLogType, BaseLog> _baseListLog = new Dictionary<AllowLogType, BaseLog>(4);

        private LogWriterEx()
        {
            // The config must load before the thread starts, because the cleanup thread reads the
            // directories from _baseListLog.
            LoadXmlFile();
            StartThread();
        }

        public static LogWriterEx Current
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new LogWriterEx();
                        }
                    }
                }
                return _instance;
            }
        }

        public virtual void WriteObject<T>(AllowLogType logType, string title, T obj, int threadId, DateTime dtNow)
        {
            try
            {
                string txtMsg = string.Empty;
                // The object is serialised to XML and its bytes are decoded as UTF-8; an empty
                // result logs an empty message.
                using (Stream stream = SerializerHelper.XmlSerialize<T>(obj))
                {
                    byte[] btMsg = StreamIOHelper.ReadStreamBytes(stream, true);
                    if (btMsg != null && btMsg.Length > 0)
                    {
                        txtMsg = Encoding.UTF8.GetString(btMsg);
                    }
                }
                lock (_objLockW)
                {
                    WriteMsg(logType, LogFormatConvert(logType, title, txtMsg, threadId, dtNow));
                }
            }
            catch
            {
            }
        }

        public virtual void WriteEx(AllowLogType logType, string title, Exception ex, int threadId, DateTime dtNow)
        {
            try
            {
                // Formatting runs outside the lock, so only the actual write is serialised.
                string msg = LogFormatConvert(logType, title, GetExceptionStr(ex, 10), threadId, dtNow);
                lock (_objLockW)
                {
                    WriteMsg(logType, msg);
                }
            }
            catch
            {
            }
        }

        public virtual void WriteText(AllowLogType logType, string title, string msg, int threadId, DateTime dtNow)
        {
            try
            {
                string txt = LogFormatConvert(logType, title, msg, threadId, dtNow);
                lock (_objLockW)
                {
                    WriteMsg(logType, txt);
                }
            }
            catch
            {

            }
        }

        protected virtual string GetExceptionStr(Exception ex, int layerNum)
        {
            // layerNum is the number of levels to include. With 10, the outer exception and at
            // most nine inner exceptions are written, each nested in an InnerException=[...] part.
            layerNum--;
            string msg = string.Format("{0}\t{1}", ex.Message, ex.StackTrace);
            if (ex.InnerException != null && layerNum > 0)
            {
                string strM = GetExceptionStr(ex.InnerException, layerNum);
                msg += string.Format("\r\nInnerException=[{0}]", strM);
            }
            return msg;

        }

        private void StartThread()
        {
            _clearLogThread = new Thread(ClearLog);
            _clearLogThread.IsBackground = true;
            _clearLogThread.Start();
        }

        private void ClearLog()
        {
            while (true)
            {
                // Directories are collected again on each pass and deduplicated, because several
                // log types may share a folder.
                List<string> strLogDirList = new List<string>();
                foreach (AllowLogType key in _baseListLog.Keys)
                {
                    foreach (var logDir in _baseListLog[key].LogDirs)
                    {
                        if (!strLogDirList.Contains(logDir.Dir))
                        {
                            strLogDirList.Add(logDir.Dir);
                        }
                    }
                }
                DateTime dtNow = DateTime.Now;
                foreach (string item in strLogDirList)
                {
                    if (!Directory.Exists(item))
                    {
                        continue;
                    }
                    string[] dirPaths = Directory.GetDirectories(item);
                    DirectoryInfo dirInf = null;
                    foreach (string dp in dirPaths)
                    {
                        try
                        {
                            dirInf = new DirectoryInfo(dp);
                            // Only subfolders with 10-character names count as day folders. Year,
                            // month and day are read from positions 0-3, 5-6 and 8-9, which fits a
                            // yyyy-MM-dd name.
                            if (dirInf.Name.Length == 10)
                            {
                                DateTime dtInfo = new DateTime(Convert.ToInt32(dirInf.Name.Substring(0, 4)), Convert.ToInt32(dirInf.Name.Substring(5, 2)), Convert.ToInt32(dirInf.Name.Substring(8, 2)));
                                // Days >= 1 leaves today's folder alone. Older folders are zipped
                                // to a sibling archive named after the folder plus .zip and then
                                // deleted. If zipping throws, the folder stays and is tried again
                                // on the next pass.
                                if ((dtNow - dtInfo).Days >= 1)
                                {
                                    ZipUtil.CreateZipFile(dp, string.Format("{0}.zip", dp));
                                    Directory.Delete(dp, true);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    string[] filePaths = Directory.GetFiles(item);
                    foreach (string fp in filePaths)
                    {
                        try
                        {
                            if (fp.EndsWith(".zip"))
                            {
                                // The date is read from the last 14 characters, the 10-character
                                // folder name plus ".zip". Zip files with other names fail to
                                // parse, and the catch skips them.
                                DateTime dtInfo = new DateTime(Convert.ToInt32(fp.Substring(fp.Length - 14, 4)), Convert.ToInt32(fp.Substring(fp.Length - 14 + 5, 2)), Convert.ToInt32(fp.Substring(fp.Length - 14 + 8, 2)));
                                // Archives are kept until they are 120 days old.
                                if ((dtNow - dtInfo).Days >= 120)
                                {
                                    File.Delete(fp);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                //每隔24小时清除日志一次
                Thread.Sleep(24 * 60 * 60 * 1000);
            }
        }

        private void LoadXmlFile()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _xmlFile));
            // AllowType holds a comma-separated list of type names. Each name needs its own
            // Root/<name> section with LogName, LogSuffix, SingleLogMaxSize and Paths/Path nodes.
            string cbLog = XmlAnalysisHelper.GetNodeListText(doc, "Root/AllowType")[0];
            foreach (string item in cbLog.Split(','))
            {
                AllowLogType allowLogType = AllowLogType.LoadAllowSysLogType(item);
                // Unknown names, for which LoadAllowSysLogType returns null, are skipped, and so
                // are names already listed.
                if (allowLogType != null && !_allowLogType.Contains(allowLogType))
                {
                    _allowLogType.Add(allowLogType);
                    string strLogName = XmlAnalysisHelper.GetNodeListText(doc, string.Format("Root/{0}/LogName", item))[0];
                    string strLogSuffix = XmlAnalysisHelper.GetNodeListText(doc, string.Format("Root/{0}/LogSuffix", item))[0];
                    // A size that is not a number becomes 0 through the converter default.
                    long singleLogMaxSize = TryTypeConverter.StringToLong(XmlAnalysisHelper.GetNodeListText(doc, string.Format("Root/{0}/SingleLogMaxSize", item))[0], 0);
                    List<Dictionary<string, string>> dirList = XmlAnalysisHelper.GetNodeListAtt(doc, string.Format("Root/{0}/Paths/Path", item));
                    List<LogDirItemEntity> logDirList = new List<LogDirItemEntity>(dirList.Count());
                    foreach (Dictionary<string, string> dic in dirList)
                    {
                        LogDirItemEntity logDirItem = new LogDirItemEntity();
                        logDirItem.AllowMinDriveSize = TryTypeConverter.StringToLong(dic["AllowMinDriveSize"], 0);
                        // DirType 0 means Dir is relative to the application base directory, and 1
                        // means it is used as given; any other value leaves Dir unset.
                        if (TryTypeConverter.StringToInt(dic["DirType"], -1) == 0)
                        {
                            logDirItem.Dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dic["Dir"]);
                        }
                        else if (TryTypeConverter.StringToInt(dic["DirType"], -1) == 1)
                        {
                            logDirItem.Dir = dic["Dir"];
                        }
                        logDirList.Add(logDirItem);
                    }
                    // A type with no paths stays in _allowLogType but gets no BaseLog.
                    if (logDirList.Count > 0)
                    {
                        _baseListLog.Add(allowLogType, new BaseLog(strLogName, strLogSuffix, singleLogMaxSize, logDirList));
                    }
                }
            }
        }

        private string LogFormatConvert(AllowLogType logType, string title, string msg, int threadId, DateTime dtNow)
        {
            // Each entry is a block of labelled lines with a millisecond timestamp, followed by a
            // line of '=' characters.
            string log = string.Format("LogType:[{0}];\r\nTitle:[{1}];\r\nDateTime:[{2}];\r\nThreadID:[{3}];\r\nMsg:{4}", logType.ToString(), title, dtNow.ToString("yyyy-MM-dd HH:mm:ss.fff"), threadId, msg);
            if (_logEncrpyt)
            {
                // When encryption is on, the whole block is DES-encrypted as one string before the
                // separator is added, so the separator stays readable.
                log = string.Format("{0}\r\n================================================================================\r\n", DESEncrypt.Encrypt(log, "<LOG_DES_KEY>"));
            }
            else
            {
                log = string.Format("{0}\r\n================================================================================\r\n", log, "<LOG_DES_KEY>");
            }
            return log;
        }

        private bool IsAllowLogType(AllowLogType logType)
        {
            bool isAllow = false;
            if (_allowLogType.Contains(logType))
            {
                isAllow = true;
            }
            return isAllow;
        }

        /// <summary>
        /// Lets other classes check whether a type is listed in the config's AllowType.
        /// </summary>
        public bool IsAllowLogTypePub(AllowLogType logType)
        {
            return IsAllowLogType(logType);
        }


        /// <summary>
        /// 写入日志信息
        /// </summary>
        private void WriteMsg(AllowLogType logType, string log)
        {
            // The text is written to the type's BaseLog as UTF-8 bytes. A type without a BaseLog
            // throws KeyNotFoundException here, the calling Write method swallows it, and the
            // entry is dropped.
            if (!string.IsNullOrEmpty(log))
            {
                _baseListLog[logType].Write(UnicodeEncoding.UTF8.GetBytes(log));
            }
        }

    }
}
