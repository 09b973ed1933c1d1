using System;
using System.IO;
using System.Text;

namespace Selrolio.Lib.Helper
{
    /// <summary>
    /// 日志写入 Logs\yyyy-MM-dd\ 目录，每个门店通道一个文件，没有通道的写入 sys 文件
    /// </summary>
    public static class SysLogHelper
    {
        private static readonly object _lock = new object();

        public static void Error(SysLogChannel channel, Exception ex)
        {
            Write(channel, "Error", ex?.Message, ex?.ToString());
        }

        public static void Error(SysLogChannel channel, string title, string msg)
        {
            Write(channel, "Error", title, msg);
        }

        public static void Debug(SysLogChannel channel, string title, string msg)
        {
            Write(channel, "Debug", title, msg);
        }

        private static void Write(SysLogChannel channel, string level, string title, string msg)
        {
            try
            {
                var dir = FileHelper.GetCurrentPath("Logs\\" + DateTime.Now.ToString("yyyy-MM-dd"));
                var name = channel == null ? "sys" : channel.Channel.Replace('#', '_');
                var sb = new StringBuilder();
                sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")).Append(" [").Append(level).Append("] ").Append(title);
                if (!string.IsNullOrEmpty(msg))
                {
                    sb.Append(" ").Append(msg);
                }
                sb.AppendLine();
                lock (_lock)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, name + ".log"), sb.ToString(), Encoding.UTF8);
                }
            }
            catch
            {
                // 日志失败不影响业务
            }
        }
    }
}
