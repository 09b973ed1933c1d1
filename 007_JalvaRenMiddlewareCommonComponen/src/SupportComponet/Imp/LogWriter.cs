/*
 * A lazily created singleton that wraps text, exceptions or any object into log items. When
 * LogWriterEx allows the type, it stamps each item with type, title, thread id and time and queues
 * it on LogMsgQueue.
 */
using System;
using System.Threading;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Imp
{
    /// <summary>
    /// 日志入口：只把配置允许的类型放入LogMsgQueue，由队列线程交给LogWriterEx写文件。
    /// 记录的是调用时的线程和时间；任何失败都不抛给调用方。
    /// </summary>
    public class LogWriter
    {
        /// <summary>
        /// volatile, together with the second null check inside the lock, keeps double-checked
        /// creation to one instance across threads.
        /// </summary>
        private static volatile LogWriter _instance = null;
        private static object _objLock = new object();

        private LogWriter()
        {
        }

        public static LogWriter Current
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new LogWriter();
                        }
                    }
                }
                return _instance;
            }
        }

        public void WriteText(AllowLogType logType, string title, string msg)
        {
            // Each public write method builds only its own item type and leaves the shared fields
            // to Add.
            Add(new TextLogItemEntity { Msg = msg }, logType, title);
        }

        public void WriteEx(AllowLogType logType, string title, Exception ex)
        {
            Add(new ExceptLogItemEntity { Except = ex }, logType, title);
        }

        public void WriteObject<T>(AllowLogType logType, string title, T obj)
        {
            Add(new ObjectLogItemEntity { Obj = obj }, logType, title);
        }

        private void Add(LogItemEntity item, AllowLogType logType, string title)
        {
            try
            {
                // A null type is dropped before the permission check. Items are stamped only when
                // allowed, so disallowed calls do almost no work.
                if (logType != null && LogWriterEx.Current.IsAllowLogTypePub(logType))
                {
                    item.LogType = logType;
                    item.Title = title;
                    item.ThreadId = Thread.CurrentThread.ManagedThreadId;
                    item.DtNow = DateTime.Now;
                    LogMsgQueue.Current.AddLog(item);
                }
            }
            catch
            {
            }
        }
    }
}
