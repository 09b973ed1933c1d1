/*
 * Uploads a local database archive in parts through AppDBFileMultipartUploadUtil, and the
 * configured product code picks the subclass. BeginUpLoad runs the steps in a fixed order: it
 * reads size and MD5, InitUpLoad sets AliyunKey and UploadId, UpLoadFile fills PartETagList, and
 * CompleteUpload sends them all. These steps share state only through this object's properties.
 * The caller must therefore set LogFilePath, CustId, BranchNo and, where the subclass uses it,
 * SerialNo before calling BeginUpLoad.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil;
using JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.AppDBFile
{
    public abstract class AbsUploadHelper
    {
        /// <summary>
        /// Key and upload id stay null until a subclass's InitUpLoad sets them, and both UpLoadFile
        /// and CompleteUpload read them.
        /// </summary>
        public string AliyunKey { get; set; }
        public string UploadId { get; set; }
        public List<PartETag> PartETagList { get; set; }

        public string LogFilePath { get; set; }
        public string SerialNo { get; set; }


        public Int32 CustId { get; set; }
        public string BranchNo { get; set; }
        public string FileMd5 { get; set; }
        /// <summary>
        /// Default name sent on completion; it matches the final segment of the key that both shown
        /// subclasses build.
        /// </summary>
        public string FileName { get; set; } = "merchantassistant.db.zip";
        public long FileSize { get; set; }

        protected AbsUploadHelper()
        {
            
        }


        /// <summary>
        /// Codes 9, 2, 27 and any unlisted code get DefaultUploadHelper; only code 15 gets
        /// MELROVANUploadHelper.
        /// </summary>
        public static AbsUploadHelper CreateUploadHelper()
        {
            AbsUploadHelper h = null;
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "9":
                case "2":
                case "27":
                    h = new DefaultUploadHelper(); break;
                case "15":
                    h = new MELROVANUploadHelper(); break;
                default:
                    h = new DefaultUploadHelper();  break;
            }
            // The list is set here rather than in the constructor, so a helper built with new
            // directly keeps a null list until UpLoadFile assigns one.
            h.PartETagList = new List<PartETag>();
            return h;
        }

        /// <summary>
        /// Size and MD5 are read before init because CompleteUpload sends them. Statuses 23, 24 and
        /// 25 mark each stage. Exceptions are logged and rethrown, so the caller does not report
        /// the upload as finished.
        /// </summary>
        public void BeginUpLoad()
        {
            try
            {
                FileSize = FileHelper.GetFileSize(LogFilePath);
                FileMd5 = FileHelper.GetMD5HashFromFile(LogFilePath);
                APIStatusHelper.Current.SetAppDBStatus(CustId.ToString(), BranchNo, "23", "开始初始化上传数据库到服务器");             
                // UpLoadFile depends on the UploadId and AliyunKey set here, and CompleteUpload
                // depends on the part tags that UpLoadFile returns, so these calls cannot be
                // reordered.
                InitUpLoad();
                APIStatusHelper.Current.SetAppDBStatus(CustId.ToString(), BranchNo, "24", "开始正式上传数据库到服务器");
                UpLoadFile();
                APIStatusHelper.Current.SetAppDBStatus(CustId.ToString(), BranchNo, "25", "完成正式上传数据库到服务器");
                CompleteUpload();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:AppDBFile UploadHelper  ", "ex:" + ex.Message + ex.StackTrace);
                throw;
            }
        }

        protected void UpLoadFile()
        {
            UploadPartsReq req = new UploadPartsReq
            {
                FileToUpload = LogFilePath,
                ObjectName = AliyunKey,
                UploadId = UploadId
            };
            // Replaces the list outright with the tags that the part upload returns;
            // CompleteUpload then sends them together with UploadId.
            PartETagList = AppDBFileMultipartUploadUtil.Create().UploadParts(req);
        }

    
        /// <summary>
        /// The base versions do nothing, so a subclass that does not override InitUpLoad leaves
        /// AliyunKey and UploadId null.
        /// </summary>
        protected virtual void InitUpLoad()
        {
            
        }

        protected virtual void CompleteUpload()
        {

        }

    }
}
