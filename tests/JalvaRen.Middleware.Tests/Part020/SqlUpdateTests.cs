/*
 * Tests how the job-driven script update picks its update object. The first test swaps in a
 * settings model with product code 15 and writes a local script version file. It then points the
 * cloud at a CloudStub that records the request path and body and replies with canned JSON.
 * AbsUpdate.Create runs while the stub is alive, and the path, body and resulting type are checked
 * after it is disposed. The second test sets SqlVersionLoader.Current to null before each read, so
 * the version comes from whichever files exist at that moment.
 */
using System;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Update.UpdateSql;
using JalvaRen.Middleware.Update.UpdateSql.UpdateHelper;
using JalvaRen.Middleware.Update.UpdateSql.UpdateHelper.JobUpdateHelper;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part020
{
    public class SqlUpdateTests
    {
        /// <summary>
        /// The script update sends the product and the local script version (SQL/Version.xml) to
        /// General/CheckSqlVersion; the job updates only when the cloud marks the newer version silent
        /// (UpgradeCategory 1). (The menu path's classes are WPF dialogs, which Mono cannot load.)
        /// </summary>
        [Theory]
        [InlineData(true, 1, typeof(JobSilentUpdate))]
        [InlineData(true, 0, typeof(JobNoNeedUpdate))]
        [InlineData(false, 1, typeof(JobNoNeedUpdate))]
        public void Create_CloudScriptVersionSelectsJobUpdate(bool need, int category, Type expected)
        {
            // The settings model is shared global state; keeping it here and putting it back in
            // finally stops product code 15 from leaking into other tests.
            SystemSetConfigModel saved = SystemSetConfigHelper.Current.SystemSetModel;
            var model = new SystemSetConfigModel();
            model.Product.Code = "15";
            SystemSetConfigHelper.Current.SystemSetModel = model;
            try
            {
                using (new TempFile("SQL/Version.xml", "<SqlVersion><VersionCode>2.0.1</VersionCode></SqlVersion>"))
                {
                    AbsUpdate update;
                    // bool.ToString gives True or False, so ToLower is needed to produce valid
                    // JSON literals. For example, need=true with category=0 still yields
                    // JobNoNeedUpdate, because only category 1 counts as silent.
                    var cloud = new CloudStub("{\"code\":\"0000\",\"data\":{\"IsNeedUpdate\":" + need.ToString().ToLower()
                        + ",\"VersionCode\":\"2.0.2\",\"DownLoadUrl\":\"http://dl/sql.zip\",\"UpgradeCategory\":" + category + "}}");
                    using (cloud)
                    {
                        // The call sits inside the using so the stub is still answering; Path and
                        // Body are read only after it is disposed.
                        update = AbsUpdate.Create(null, UpdateSoruce.Job);
                    }
                    Assert.Equal("/api/base/General/CheckSqlVersion", cloud.Path);
                    // The body pairs the product code from the swapped-in model with the local
                    // script version 2.0.1, not the cloud's 2.0.2.
                    Assert.Equal("{\"p\":\"15\",\"v\":\"2.0.1\"}", cloud.Body);
                    Assert.IsType(expected, update);
                    if (update is JobSilentUpdate silent)
                    {
                        Assert.Equal("http://dl/sql.zip", silent.VersionInfo.DownLoadUrl);
                    }
                }
            }
            finally
            {
                SystemSetConfigHelper.Current.SystemSetModel = saved;
            }
        }

        /// <summary>
        /// Without SQL/Version.xml the script version is the program version (Xml/Version.xml), else 1.0.0;
        /// with the cloud down the job does nothing.
        /// </summary>
        [Fact]
        public void ScriptVersion_FallsBackToProgramVersion_AndCloudDownMeansNoUpdate()
        {
            // With null content the test runs without a script version file, so the loader has to
            // fall back.
            using (new TempFile("SQL/Version.xml", null))
            {
                using (new TempFile("Xml/Version.xml", "<CheckModel><VersionCode>3.1.0</VersionCode></CheckModel>"))
                {
                    SqlVersionLoader.Current = null;
                    Assert.Equal("3.1.0", SqlVersionLoader.Current.CurrentVersion.VersionCode);
                }
                using (new TempFile("Xml/Version.xml", null))
                {
                    SqlVersionLoader.Current = null;
                    Assert.Equal("1.0.0", SqlVersionLoader.Current.CurrentVersion.VersionCode);
                }
                // No CloudStub is set up here, so the check cannot reach a cloud and Create must
                // still return JobNoNeedUpdate instead of throwing.
                Assert.IsType<JobNoNeedUpdate>(AbsUpdate.Create(null, UpdateSoruce.Job));
            }
        }
    }
}
