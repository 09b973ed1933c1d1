/*
 * Checks that JobManager chooses the upload job class from the product code and then keeps that
 * first job.
 */
using System;
using JalvaRen.Middleware.Job.Factory;
using JalvaRen.Middleware.Job.Imp;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part012
{
    public class JobManagerTests
    {
        [Theory]
        [InlineData("17", typeof(DataUploadWorkJob))]
        [InlineData("28", typeof(HQDataUploadWorkJob))]
        [InlineData("3", typeof(YsDataSummaryWorkJob))]
        [InlineData("p012", typeof(YsDataSummaryWorkJob))]
        public void UploadJob_IsChosenByProductCode_AndTheFirstChoiceIsKept(string code, Type expected)
        {
            // a fresh manager for each code (JobManager.Current keeps its first job for good)
            var manager = (JobManager)Activator.CreateInstance(typeof(JobManager), true);

            var job = manager.GetDataUploadWorkJob(code);

            Assert.IsType(expected, job);
            // The second call always passes a different code ("28" asks with "0"), so getting the
            // same object shows that the kept job wins over the new code.
            Assert.Same(job, manager.GetDataUploadWorkJob(code == "28" ? "0" : "28"));
        }
    }
}
