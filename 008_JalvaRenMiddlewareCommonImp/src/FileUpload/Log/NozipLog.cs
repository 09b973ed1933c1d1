/*
 * Log info whose IsLogExist always returns true. ToZipFile passes ZipUtil a path under LogRootDir
 * named by UploadTime as yyyy-MM-dd, together with LogFilesPath.
 */
using System.IO;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
    public class NozipLog:AbsLogInfo
    {
        public override bool IsLogExist()
        {
            return true;
        }

        public void ToZipFile()
        {
            ZipUtil.CreateZipFile(Path.Combine(LogRootDir, UploadTime.ToString("yyyy-MM-dd")), LogFilesPath);
        }
    }
}
