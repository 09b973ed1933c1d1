/*
 * Captures an exception into a serializable record: Message and ExceptionType come from the
 * innermost exception, Source and StackTrace from the outer one, and the outer exception is also
 * written to the Error log through LogWriter.Current. With a null exception only Location and
 * ErrorTime are set and nothing is logged.
 */
using System;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Model
{
    /// <summary>
    /// 一次异常的记录：创建时取出最内层异常的信息，并把异常写入Error日志。
    /// </summary>
    [Serializable]
    public class ErrorMessage
    {
        /// <summary>
        /// Leaves every property at its default, for callers or serializers that fill it in.
        /// </summary>
        public ErrorMessage()
        {
        }

        public ErrorMessage(Exception ex, string location)
        {
            Location = location;
            ErrorTime = DateTime.Now;
            if (ex != null)
            {
                Exception inner = ex;
                // Walks to the deepest InnerException; a wrapper around a timeout reports the
                // timeout's message and type.
                while (inner.InnerException != null)
                {
                    inner = inner.InnerException;
                }
                Message = inner.Message;
                ExceptionType = inner.GetType().FullName;
                Source = ex.Source;
                StackTrace = ex.StackTrace;
                LogWriter.Current.WriteEx(AllowLogType.Error, location, ex);
            }
        }

        /// <summary>
        /// 出错位置(类名,方法名)
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// 最内层异常的信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 最内层异常的类型
        /// </summary>
        public string ExceptionType { get; set; }

        public string Source { get; set; }

        public string StackTrace { get; set; }

        public DateTime ErrorTime { get; set; }
    }
}
