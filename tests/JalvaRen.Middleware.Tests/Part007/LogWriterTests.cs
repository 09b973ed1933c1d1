/*
 * WriteText and WriteEx hand entries to a queue that the writer flushes in its own time. Each test
 * therefore tags its message with a fresh marker and polls the day's log folder until a file of
 * the expected type contains it. Finding the marker proves both the routing to the type's file and
 * the layout of the entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part007
{
    public class LogWriterTests
    {
        private static string WaitForLog(string prefix, string marker)
        {
            // Config/LogConfig.xml (shipped with the part) sends every type to Logs/<yyyy-MM-dd>/<Type>_N.log.
            string dayDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", DateTime.Now.ToString("yyyy-MM-dd"));
            // Fifty tries 200 ms apart give the writer about ten seconds; after that null is
            // returned and Assert.NotNull fails the test.
            for (int i = 0; i < 50; i++)
            {
                if (Directory.Exists(dayDir))
                {
                    foreach (string file in Directory.GetFiles(dayDir, prefix + "_*.log"))
                    {
                        string text;
                        // FileShare.ReadWrite lets the file be read while the writer may still
                        // hold it open.
                        using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (var reader = new StreamReader(fs))
                        {
                            text = reader.ReadToEnd();
                        }
                        if (text.Contains(marker))
                        {
                            return text;
                        }
                    }
                }
                Thread.Sleep(200);
            }
            return null;
        }

        [Fact]
        public void WriteText_IsQueuedAndWrittenToTheTypesDailyFile()
        {
            // A GUID in N format is 32 hex digits, so entries from other tests or earlier runs in
            // the same file cannot match.
            string marker = Guid.NewGuid().ToString("N");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Test", "msg " + marker);

            string text = WaitForLog("Pda", marker);

            Assert.NotNull(text);
            Assert.Contains("LogType:[Pda];", text);
            Assert.Contains("Title:[PDA:Test];", text);
            Assert.Contains("Msg:msg " + marker, text);
        }

        [Fact]
        public void WriteEx_WritesTheMessageAndInnerExceptions()
        {
            string marker = Guid.NewGuid().ToString("N");
            var ex = new InvalidOperationException("outer " + marker, new ArgumentException("inner cause"));
            LogWriter.Current.WriteEx(AllowLogType.Error, "数据库执行报错", ex);

            string text = WaitForLog("Error", marker);

            Assert.NotNull(text);
            Assert.Contains("InnerException=[inner cause", text);
        }
    }
}
