using System;
using System.Reflection;
using System.Threading;
using JalvaRen.Middleware.Job.Imp;
using JalvaRen.Middleware.Update.Upgrade;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part013
{
    public class AutoupdateProCheckJobTests
    {
        private static readonly PropertyInfo CurrOperDate = typeof(AutoupdateProCheckJob).GetProperty("CurrOperDate", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// The upgrade check runs once a day: a tick on the day of the last check is skipped, and the
        /// timer still fires after it, so the next day's check runs.
        /// </summary>
        [Fact]
        public void Ticks_continue_past_a_tick_on_the_day_of_the_last_check()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            AutoupdateProCheckJob job = AutoupdateProCheckJob.Instance;
            typeof(AutoupdateProCheckJob).GetField("_workInterval", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(job, 500);
            CommUpgrade.IsCloseUpgrade = "0";
            job.Start();
            try
            {
                // the first tick is skipped; the second checks, and its upgrade task notes the day
                Assert.True(SpinWait.SpinUntil(() => (string)CurrOperDate.GetValue(null) == today, 5000));
                // the third tick falls on the same day
                Thread.Sleep(750);
                // a new day: the next tick checks again
                AutoupdateProCheckJob.IsActive = false;
                CurrOperDate.SetValue(null, "");
                Assert.True(SpinWait.SpinUntil(() => (string)CurrOperDate.GetValue(null) == today, 5000));
            }
            finally
            {
                ((Timer)typeof(AutoupdateProCheckJob).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(job)).Dispose();
                CommUpgrade.IsCloseUpgrade = null;
            }
        }
    }
}
