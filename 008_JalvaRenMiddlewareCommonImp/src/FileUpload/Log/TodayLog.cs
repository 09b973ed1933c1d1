/*
 * NozipLog for the current day that can delete the file at LogFilesPath; a missing file is skipped
 * without error.
 */
using System.IO;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
    public class TodayLog:NozipLog
    {
        public void DeleteZipFile()
        {
            FileInfo fileInfo =new FileInfo(LogFilesPath);
            if (fileInfo.Exists) fileInfo.Delete();
        }

        
    }
}
