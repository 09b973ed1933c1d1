/*
 * Uploads one day's log archive in parts through LogMultipartUploadUtil, and LogUpoladType picks
 * the subclass that builds the object key. BeginUpLoad runs the steps in order: log info, size and
 * MD5, InitUpLoad, UpLoadFile, CompleteUpload, then deletion of today's zip. An optional
 * UploadProgress is told before each stage and receives a success or failure message. Errors are
 * logged and not rethrown, so a caller learns of failure only through that progress object or the
 * log.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil;
using JalvaRen.Middleware.Common.WebApi.BaseApi;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
    public abstract class AbsLogUploadHelper
    {
        protected UploadProgress logProgress { get; set; }
        public string AliyunKey { get; set; }
        public string UploadId { get; set; }
        public List<PartETag> PartETagList { get; set; }

        public string LogFilePath { get; set; }
        public string SerialNo { get; set; }
        public DateTime LogTime { get; set; }
        public Int32 CustId { get; set; }
        public string BranchNo { get; set; }
        public string FileMd5 { get; set; }
        public string FileName { get; set; }
        public long FileSize { get; set; } 

        protected AbsLogUploadHelper()
        {
            
        }


        public static AbsLogUploadHelper CreateLogUploadHelper(LogUpoladType type,UploadProgress progress)
        {
            AbsLogUploadHelper h = null;
            // Any type other than Normal or WXCSPT leaves h null, and the next line then throws
            // NullReferenceException.
            switch (type)
            {
                case LogUpoladType.Normal:
                     h = new NormalLogUploadHelper();   break;
                case LogUpoladType.WXCSPT:
                    h = new WXCSPTLogUploadHelper();  break; 
            }
            h.logProgress = progress;
            h.PartETagList = new List<PartETag>();
            return h;
        }

        public static AbsLogUploadHelper CreateLogUploadHelper(LogUpoladType type)
        {
            return AbsLogUploadHelper.CreateLogUploadHelper(type, null);
        }

        public void BeginUpLoad()
        {
            try
            {
                // Size comes from this log info object, while the MD5 is read from LogFilePath;
                // CompleteUpload sends both values together.
                AbsLogInfo absLogInfo = AbsLogInfo.CreateLogInfo(LogTime);
                if (logProgress != null)
                    logProgress.GetRequestParms();
                FileSize = absLogInfo.GetFileSize();
                FileMd5 = FileHelper.GetMD5HashFromFile(LogFilePath);

                if (logProgress != null)
                    logProgress.BeginUpLoad();

                InitUpLoad();

                if (logProgress != null)
                    logProgress.UpLoadFile();

                UpLoadFile();

                CompleteUpload();
                
                // Only a TodayLog has its zip removed, and only after CompleteUpload returns, so
                // an exception in any earlier step leaves the zip in place.
                if (absLogInfo is TodayLog)
                {
                    ((TodayLog)absLogInfo).DeleteZipFile();
                }
                if (logProgress != null)
                    logProgress.UpLoadSuccess(LogTime.ToString("yyyy-MM-dd") + " 的日志上传成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:LogUploadHelper BeginUpLoad", "ex:" + ex.Message + ex.StackTrace);
                // The progress object gets only a generic failure message; the exception text and
                // stack go only to the log.
                if (this.logProgress != null)
                    this.logProgress.UpLoadFail("日志上传失败");
            }
        }
        protected void UpLoadFile()
        {
            LogUploadPartsReq req = new LogUploadPartsReq
            {
                FileToUpload = LogFilePath,
                ObjectName = AliyunKey,
                UploadId = UploadId,
                ProcessNotice = new UploadStatusNotice { ProgressBar = logProgress }
            };
            PartETagList = LogMultipartUploadUtil.Create().UploadParts(req);
        }

        protected string Baseurl =RequestUrl._LogUploadApiHost;

        protected virtual void InitUpLoad()
        {
            
        }

        protected virtual void CompleteUpload()
        {

        }
    }
}
