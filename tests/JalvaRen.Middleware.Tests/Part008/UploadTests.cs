/*
 * The upload helpers run against a local HTTP stub. The constructor points the static Config
 * endpoints at the stub's host, and each test builds a file and calls BeginUpLoad. The assertions
 * then read what the stub recorded for the initiate, part and complete requests, alongside the
 * calls made on a Progress recorder. xUnit creates a new instance per test, so each test gets its
 * own stub, and Dispose shuts it down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil;
using JalvaRen.Middleware.Common.Imp.FileUpload.AppDBFile;
using JalvaRen.Middleware.Common.Imp.FileUpload.Log;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Stubs;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part008
{
    [Collection("Part008 shared state")]
    public class UploadTests : IDisposable
    {
        /// <summary>
        /// Records each callback in order, so Steps.Last() shows how the upload ended, and keeps
        /// every UpLoading call as current part and total.
        /// </summary>
        private class Progress : UploadProgress
        {
            public List<string> Steps = new List<string>();
            public List<Tuple<int, long>> Uploading = new List<Tuple<int, long>>();
            public void ToZipFile() { Steps.Add("zip"); }
            public void GetRequestParms() { Steps.Add("parms"); }
            public void GetMD5HashFromFile() { Steps.Add("md5"); }
            public void BeginUpLoad() { Steps.Add("begin"); }
            public void UpLoadFile() { Steps.Add("file"); }
            public void UpLoading(int cur, long total) { Uploading.Add(Tuple.Create(cur, total)); }
            public void UpLoadFail(string Msg) { Steps.Add("fail:" + Msg); }
            public void UpLoadSuccess(string Msg) { Steps.Add("ok:" + Msg); }
        }

        private readonly FileUploadServiceStub _stub = new FileUploadServiceStub();
        private static readonly string LogDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        public UploadTests()
        {
            // Config's endpoint fields are static, so each test re-points them at its own stub
            // before any upload runs.
            PointAt(_stub.Host);
        }

        public void Dispose()
        {
            _stub.Dispose();
        }

        private static void PointAt(string host)
        {
            Config.ToInitiateMultipartUpload = host + "/api/FileTrans/FileUploadAliyun/InitiateMultipartUpload";
            Config.ToUploadParts = host + "/api/FileTrans/FileUploadAliyun/UploadParts";
            Config.ToCompleteUploadPart = host + "/api/FileTrans/FileUploadAliyun/CompleteUploadPart";
        }

        /// <summary>
        /// Writes one day's log folder under Log and returns the zip path the helper is expected to
        /// create, deleting any old zip so the test sees a new one. The bytes come from a fixed
        /// seed, so they are the same on every run, and random data barely compresses, so the zip
        /// stays close to the requested size.
        /// </summary>
        private static string WriteDayLog(DateTime day, int bytes)
        {
            string dir = Path.Combine(LogDir, day.ToString("yyyy-MM-dd"));
            Directory.CreateDirectory(dir);
            byte[] data = new byte[bytes];
            new Random(8).NextBytes(data);
            File.WriteAllBytes(Path.Combine(dir, "Debug_0.log"), data);
            string zip = Path.Combine(LogDir, day.ToString("yyyy-MM-dd") + ".zip");
            File.Delete(zip);
            return zip;
        }

        /// <summary>
        /// Lower-case hex, matching the comparison with FileMd5 below after that value is
        /// lower-cased.
        /// </summary>
        private static string Md5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
            }
        }

        [Fact]
        public void LogUpload_PastDay_ZipsTheDayFolderUploadsItInPartsAndCompletes()
        {
            DateTime day = new DateTime(2020, 3, 4);
            // 2 MiB plus 300 KiB of data gives a zip that the assertions below expect to be sent
            // as three parts.
            string zip = WriteDayLog(day, 2 * 1024 * 1024 + 300 * 1024);
            Progress progress = new Progress();
            AbsLogUploadHelper helper = AbsLogUploadHelper.CreateLogUploadHelper(LogUpoladType.Normal, progress);
            helper.LogTime = day;
            helper.CustId = 12;
            helper.BranchNo = "B1";
            helper.FileName = "2020-03-04.zip";
            helper.LogFilePath = zip;

            helper.BeginUpLoad();

            Assert.Equal("ok:2020-03-04 的日志上传成功", progress.Steps.Last());
            // The object name joins a fixed prefix, CustId, BranchNo and FileName with slashes.
            Assert.Equal("YSZhuShouLog/12/B1/2020-03-04.zip", (string)JObject.Parse(Assert.Single(_stub.InitBodies))["objectName"]);

            byte[] zipBytes = File.ReadAllBytes(zip);
            Assert.Equal(3, _stub.Parts.Count);
            // Part numbers start at 1, and every part carries the uploadId returned by initiate
            // and type 1 for normal logs.
            Assert.Equal(new[] { "1", "2", "3" }, _stub.Parts.Select(p => p.Headers["partNumber"]));
            Assert.All(_stub.Parts, p => Assert.Equal("upload-1", p.Headers["uploadId"]));
            Assert.All(_stub.Parts, p => Assert.Equal("1", p.Headers["type"]));
            // Joining the parts' data in order gives back the zip byte for byte, so nothing is
            // lost or repeated at part boundaries.
            Assert.Equal(zipBytes, _stub.Parts.SelectMany(p => p.Data).ToArray());
            Assert.Equal(new[] { 1, 2, 3 }, progress.Uploading.Select(u => u.Item1));
            // The second UpLoading value is the part count, not a byte total.
            Assert.All(progress.Uploading, u => Assert.Equal(3L, u.Item2));

            JObject complete = JObject.Parse(Assert.Single(_stub.CompleteBodies));
            Assert.Equal("upload-1", (string)complete["UploadId"]);
            // The completion lists the ETags in part order and reports the zip's length and MD5; a
            // Normal upload sends an empty SerialNo.
            Assert.Equal(new[] { "etag-1", "etag-2", "etag-3" }, complete["PartETags"].Select(t => (string)t["ETag"]));
            Assert.Equal(zipBytes.Length, (long)complete["FileSize"]);
            Assert.Equal(Md5(zipBytes), ((string)complete["FileMd5"]).ToLowerInvariant());
            Assert.Equal(1, (int)complete["ClientType"]);
            Assert.Equal("", (string)complete["SerialNo"]);
            // A past day's zip is left on disk; in the today case below it is deleted.
            Assert.True(File.Exists(zip));
        }

        [Fact]
        public void LogUpload_Today_SendsSerialNoForWxcsptAndDeletesTheZipAfterwards()
        {
            string zip = WriteDayLog(DateTime.Today, 1000);
            Progress progress = new Progress();
            AbsLogUploadHelper helper = AbsLogUploadHelper.CreateLogUploadHelper(LogUpoladType.WXCSPT, progress);
            helper.LogTime = DateTime.Today;
            helper.SerialNo = "S1";
            helper.LogFilePath = zip;

            helper.BeginUpLoad();

            Assert.StartsWith("ok:", progress.Steps.Last());
            // For WXCSPT the object name uses SerialNo in place of customer and branch, and 1000
            // bytes fit in one part.
            Assert.Equal("YSZhuShouLog/S1/" + DateTime.Today.ToString("yyyy-MM-dd") + ".zip", (string)JObject.Parse(Assert.Single(_stub.InitBodies))["objectName"]);
            Assert.Single(_stub.Parts);
            Assert.Equal("S1", (string)JObject.Parse(Assert.Single(_stub.CompleteBodies))["SerialNo"]);
            Assert.False(File.Exists(zip));
        }

        [Fact]
        public void LogUpload_ServiceUnreachable_ReportsFailureWithoutThrowing()
        {
            string zip = WriteDayLog(new DateTime(2020, 3, 5), 100);
            // Disposing the stub first leaves nothing answering at the configured host, so the
            // requests fail and the helper reports that through UpLoadFail instead of throwing.
            _stub.Dispose();
            Progress progress = new Progress();
            AbsLogUploadHelper helper = AbsLogUploadHelper.CreateLogUploadHelper(LogUpoladType.Normal, progress);
            helper.LogTime = new DateTime(2020, 3, 5);
            helper.LogFilePath = zip;

            helper.BeginUpLoad();

            Assert.Equal("fail:日志上传失败", progress.Steps.Last());
        }

        [Fact]
        public void UploadParts_SplitsByPartSizeAndSendsAnEmptyFileAsOnePart()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "p008_parts.bin");
            File.WriteAllBytes(file, Enumerable.Range(1, 10).Select(i => (byte)i).ToArray());
            LogMultipartUploadUtil util = LogMultipartUploadUtil.Create();
            // With PartSize 4, ten bytes split as 4, 4 and 2, numbered 1 to 3.
            util.PartSize = 4;

            List<PartETag> tags = util.UploadParts(new UploadPartsReq { FileToUpload = file, ObjectName = "a b/c.zip", UploadId = "u1" });

            Assert.Equal(new[] { 1, 2, 3 }, tags.Select(t => t.PartNumber));
            Assert.Equal(new[] { 4, 4, 2 }, _stub.Parts.Select(p => p.Data.Length));
            // The objectName header is URL-encoded: the space becomes %20 and the slash %2F.
            Assert.Equal("a%20b%2Fc.zip", _stub.Parts[0].Headers["objectName"]);

            File.WriteAllBytes(file, new byte[0]);
            // An empty file still produces one part, with no data.
            Assert.Single(util.UploadParts(new UploadPartsReq { FileToUpload = file, ObjectName = "e.zip", UploadId = "u2" }));
            Assert.Empty(_stub.Parts.Last().Data);
        }

        [Fact]
        public void AppDBFileUpload_MarksType4AndLeavesStatus25()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "p008_merchantassistant.db.zip");
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            AbsUploadHelper helper = AbsUploadHelper.CreateUploadHelper();
            helper.CustId = 12;
            helper.BranchNo = "B8";
            helper.LogFilePath = file;

            helper.BeginUpLoad();

            JObject init = JObject.Parse(Assert.Single(_stub.InitBodies));
            // Database uploads use the AppDBFile prefix and the file's name without its folder,
            // and mark type 4 in the initiate body, the part header and ClientType.
            Assert.Equal("AppDBFile/12/B8/merchantassistant.db.zip", (string)init["objectName"]);
            Assert.Equal("4", (string)init["type"]);
            Assert.Equal("4", Assert.Single(_stub.Parts).Headers["type"]);
            JObject complete = JObject.Parse(Assert.Single(_stub.CompleteBodies));
            Assert.Equal(4, (int)complete["ClientType"]);
            Assert.Equal("merchantassistant.db.zip", (string)complete["FileName"]);
            // After completion the status cached under custId#branchNo, here 12#B8, is 25.
            Assert.Equal("25", RuntimeCache.Instance.Get<AppDBStatusResp>("12#B8").Status);
        }
    }
}
