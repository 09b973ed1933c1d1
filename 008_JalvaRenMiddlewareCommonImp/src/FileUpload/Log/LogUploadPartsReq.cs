/*
 * Adds an optional progress callback to a multipart upload request, and supplies one that passes
 * each part's progress to an UploadProgress bar.
 */
using JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
    /// <summary>
    /// 带进度通知的分片上传请求；ProcessNotice为null时不通知
    /// </summary>
    public class LogUploadPartsReq : UploadPartsReq
    {
        public UploadStatusProgress ProcessNotice { get; set; }
    }

    /// <summary>
    /// 把每个分片的上传进度转给界面的UploadProgress.UpLoading
    /// </summary>
    public class UploadStatusNotice : UploadStatusProgress
    {
        public UploadProgress ProgressBar { get; set; }

        /// <summary>
        /// When no ProgressBar is set, the progress is dropped without an error, so a request can
        /// be built without any UI attached.
        /// </summary>
        public void Notice(int CurPartCount, long TotalCount)
        {
            if (ProgressBar != null)
            {
                ProgressBar.UpLoading(CurPartCount, TotalCount);
            }
        }
    }
}
