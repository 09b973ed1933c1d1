/*
 * Queue entries for the logger: a shared header of type, title, thread and time, with one subclass
 * per payload kind (text, exception or arbitrary object), plus a directory and free-space pair for
 * log output.
 */
using System;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Model
{
    /// <summary>
    /// 日志队列中的一条日志
    /// </summary>
    public abstract class LogItemEntity
    {
        public AllowLogType LogType { get; set; }

        public string Title { get; set; }

        public int ThreadId { get; set; }

        public DateTime DtNow { get; set; }
    }

    public class TextLogItemEntity : LogItemEntity
    {
        public string Msg { get; set; }
    }

    public class ExceptLogItemEntity : LogItemEntity
    {
        public Exception Except { get; set; }
    }

    public class ObjectLogItemEntity : LogItemEntity
    {
        public object Obj { get; set; }
    }

    /// <summary>
    /// 日志目录：Dir为目录，AllowMinDriveSize为该目录所在盘至少要剩余的空间(MB)，不足时不写入
    /// </summary>
    public class LogDirItemEntity
    {
        public string Dir { get; set; }

        public long AllowMinDriveSize { get; set; }
    }
}
