/*
 * The test swaps the root folder for a unique temp folder and builds a database path for one
 * customer and branch. It checks that the folder scan sees the file only once it exists, and that
 * zipping it writes a file with .zip appended to the path.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Data.MerchantAssistant.AppDBFilePathDI;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part009
{
    public class AppDBFilePathTests : IDisposable
    {
        private class TempRoot : AbsAppDBFilePathDI
        {
            public string Root = Path.Combine(Path.GetTempPath(), "p009_" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// Overriding RootPath keeps the paths built in this test inside the temp folder that
            /// Dispose deletes.
            /// </summary>
            public override string RootPath { get { return Root; } }
        }

        private readonly TempRoot _di = new TempRoot();

        public void Dispose()
        {
            if (Directory.Exists(_di.Root)) Directory.Delete(_di.Root, true);
        }

        [Fact]
        public void Built_databases_are_found_per_customer_and_branch_and_zipped()
        {
            var req = new ConStructAppDBParm() { CustId = "1001", BranchNo = "01" };
            var db = _di.GetDBPath1(req);
            Assert.Empty(_di.GetDBPath());
            File.WriteAllText(db.DBPath, "x");

            var found = Assert.Single(_di.GetDBPath());
            Assert.Equal(new[] { "1001", "01", db.DBPath }, new[] { found.CustId, found.BranchNo, found.DBPath });
            var zip = _di.GetZipedDBPath1(req);
            Assert.Equal(db.DBPath + ".zip", zip.DBPath);
            Assert.True(File.Exists(zip.DBPath));
        }
    }
}
