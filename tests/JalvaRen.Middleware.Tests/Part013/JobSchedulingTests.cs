/*
 * Runs BranchInfoSyncJob and YsDataSummaryWorkJob inside the test process. JobTimeCloud is an
 * HttpListener on the host part of the configured job-sync URL, and it answers every request with
 * a fixed job list. The job reads that list while it is being constructed to set its interval. The
 * test class constructor sets product, client and shop codes in the shared settings and adds a
 * BaseAppConfigItem, which Dispose removes again. The tests reach private state by reflection: the
 * _workJob field, TimerCallbackJob and DemoData. They add their own Act to the work job to record
 * when runs start, whether runs overlap, and the state of the timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Job.Imp;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part013
{
    /// <summary>
    /// The cloud's GetJobTimeInfo (appSettings BaseApiJobHost): answers every request with the given job list.
    /// </summary>
    internal sealed class JobTimeCloud : IDisposable
    {
        /// <summary>
        /// Kept for the object's lifetime so Dispose can close it, which also ends the accept
        /// thread.
        /// </summary>
        private readonly HttpListener _listener = new HttpListener();

        public JobTimeCloud(string jobsJson)
        {
            // RequestUrl.ClientJobSync is a format string; only the part before "/api/" becomes
            // the prefix, so the listener serves every path on that scheme, host and port.
            string url = string.Format(RequestUrl.ClientJobSync, "GetJobTimeInfo");
            _listener.Prefixes.Add(url.Substring(0, url.IndexOf("/api/")) + "/");
            _listener.Start();
            // The reply is built once and sent unchanged, whatever the request path or body.
            byte[] reply = Encoding.UTF8.GetBytes("{\"code\":\"0000\",\"data\":" + jobsJson + "}");
            // A background thread cannot keep the process alive if the listener is never closed.
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    try
                    {
                        // GetContext blocks until a request arrives; once the listener is closed
                        // it throws, and the catch ends the thread.
                        var ctx = _listener.GetContext();
                        ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                        ctx.Response.Close();
                    }
                    catch
                    {
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // After Close, requests to the host fail to connect, which gives the "cloud down" case
            // in the first test.
            _listener.Close();
        }
    }

    public class JobSchedulingTests : IDisposable
    {
        /// <summary>
        /// ByBranchNoInterval 4000 is the value the first test expects whenever the cloud does not
        /// name this job.
        /// </summary>
        private readonly BaseAppConfigItem _item = new BaseAppConfigItem { ProductCode = "p013", ByBranchNoInterval = 4000, SummaryJobType = SummaryJobType.IntervalJob };

        /// <summary>
        /// xUnit creates a new instance for each test, so this setup runs before every test, and
        /// the Add here is paired with the Remove in Dispose so items do not pile up.
        /// </summary>
        public JobSchedulingTests()
        {
            // a product outside the branch-sync product lists: the job's own upload does nothing
            var model = SystemSetConfigHelper.Current.SystemSetModel;
            model.Product.Code = "p013";
            model.ShopInfo.ClientInfoSet.ClientCode = "13";
            model.ShopInfo.ShopInfoSet.ShopCode = "B13";
            BaseAppConfigHelper.Current.ConfigItems.Add(_item);
        }

        public void Dispose()
        {
            BaseAppConfigHelper.Current.ConfigItems.Remove(_item);
        }

        /// <summary>
        /// GetField returns null if _workJob is renamed, and GetValue then throws, so the tests
        /// fail loudly rather than quietly.
        /// </summary>
        private static WorkJobModel WorkJob(BranchInfoSyncJob job)
        {
            return (WorkJobModel)typeof(BranchInfoSyncJob).GetField("_workJob", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(job);
        }

        [Fact]
        public void Interval_IsTheCloudsWhenItNamesTheJob_ElseTheConfigs()
        {
            // The cloud names syncbranchno with 300, and that value wins over the configured 4000.
            using (new JobTimeCloud("[{\"JobType\":\"syncbranchno\",\"Interval\":\"300\"}]"))
            {
                Assert.Equal(300, WorkJob(new BranchInfoSyncJob()).WorkInterval);
            }
            // The cloud answers, but only for another job type, so the configured 4000 is used.
            using (new JobTimeCloud("[{\"JobType\":\"ScreenSummary\",\"Interval\":\"300\"}]"))
            {
                Assert.Equal(4000, WorkJob(new BranchInfoSyncJob()).WorkInterval);
            }
            // cloud down
            Assert.Equal(4000, WorkJob(new BranchInfoSyncJob()).WorkInterval);
        }

        [Fact]
        public void Timer_PausesWhileARunLastsLongerThanTheInterval_AndReArmsOneIntervalAfterEachRun()
        {
            BranchInfoSyncJob job;
            // The job is built while the cloud serves 300, so it keeps a 300 ms interval after the
            // listener is closed.
            using (new JobTimeCloud("[{\"JobType\":\"syncbranchno\",\"Interval\":\"300\"}]"))
            {
                job = new BranchInfoSyncJob();
            }
            WorkJobModel work = WorkJob(job);
            var starts = new List<DateTime>();
            // inFlight counts runs in progress and maxInFlight records the peak; a peak of 1 means
            // the timer never started a run while another was still going.
            int inFlight = 0, maxInFlight = 0;
            var third = new ManualResetEventSlim();
            // Each run records its start and sleeps 700 ms, longer than the 300 ms interval. The
            // third run sets a one-minute interval and raises the signal.
            work.Acts.Add(o =>
            {
                int n = Interlocked.Increment(ref inFlight);
                lock (starts)
                {
                    starts.Add(DateTime.Now);
                    maxInFlight = Math.Max(maxInFlight, n);
                }
                Thread.Sleep(700);
                Interlocked.Decrement(ref inFlight);
                if (starts.Count == 3)
                {
                    // the callback re-arms with this value, so the test can stop between runs
                    work.WorkInterval = 60000;
                    third.Set();
                }
                return "";
            });

            Assert.True(job.Start());
            // This allows up to 15 s for three runs that should take about 1 s each (700 ms run
            // plus 300 ms wait).
            Assert.True(third.Wait(15000));
            // Gives the third run's callback time to re-arm with 60000 before the test checks that
            // the job is still running.
            Thread.Sleep(200);
            Assert.True(job.IsStart());
            job.Stop();

            Assert.False(job.IsStart());
            // Stop must clear the work job's Timer, not only pause it.
            Assert.Null(work.Timer);
            Assert.Equal(1, maxInFlight);
            Assert.Equal(3, starts.Count);
            // run (700 ms) + interval (300 ms) between starts
            Assert.True(starts[1] - starts[0] >= TimeSpan.FromMilliseconds(950), (starts[1] - starts[0]).ToString());
            // With 950 ms there is 50 ms of slack below the expected 1000 ms. A timer that kept
            // firing every 300 ms would leave gaps near 300 ms, and overlapping runs would leave
            // gaps near 0, so both would fail here.
            Assert.True(starts[2] - starts[1] >= TimeSpan.FromMilliseconds(950), (starts[2] - starts[1]).ToString());
        }

        [Fact]
        public void Stop_DuringARun_EndsTheRunWithoutReArmingTheTimer()
        {
            // This job is built without a JobTimeCloud, and its interval is overwritten with 60000
            // so that only the first run happens during the test.
            var job = new BranchInfoSyncJob();
            WorkJobModel work = WorkJob(job);
            work.WorkInterval = 60000;
            bool stopInRun = false;
            var firstRun = new ManualResetEventSlim();
            work.Acts.Add(o =>
            {
                // stopInRun is false for the timer's first run and is set only before the direct
                // call below, so Stop is called from inside a run.
                if (stopInRun)
                {
                    job.Stop();
                }
                firstRun.Set();
                return "";
            });
            job.Start();
            Assert.True(firstRun.Wait(15000));
            // the first run re-arms the timer for a minute
            Thread.Sleep(200);

            // a run as the timer calls it, while the service is stopped
            stopInRun = true;
            // Calls the private timer callback with the work job, as the timer would; because the
            // Act stops the job during this run, the callback must not re-arm the timer
            // afterwards.
            typeof(BranchInfoSyncJob).GetMethod("TimerCallbackJob", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(job, new object[] { work });

            Assert.False(job.IsStart());
            Assert.Null(work.Timer);
        }

        [Fact]
        public void YsSummary_AfterAFailedRun_TheNextRunStarts()
        {
            var model = SystemSetConfigHelper.Current.SystemSetModel;
            string shopType = model.ShopInfo.ShopInfoSet.ShopType;
            // ShopType "1" is set only for this test and restored in the finally block.
            model.ShopInfo.ShopInfoSet.ShopType = "1";
            MethodInfo demoData = typeof(YsDataSummaryWorkJob).GetMethod("DemoData", BindingFlags.NonPublic | BindingFlags.Instance);
            var job = new YsDataSummaryWorkJob();
            try
            {
                // no database here: the single-shop summary fails
                Assert.Null(demoData.Invoke(job, new object[] { null }));
                // DemoData is called twice with a null argument, and both calls must return null,
                // the second one coming after the first has failed.
                Assert.Null(demoData.Invoke(job, new object[] { null }));
            }
            finally
            {
                model.ShopInfo.ShopInfoSet.ShopType = shopType;
                // Removes the RunBossSummary entry from DataCache so anything these runs left
                // there does not reach later tests.
                JalvaRen.Middleware.Common.Component.Common.Imp.DataCache.Remove("RunBossSummary");
            }
        }
    }
}
