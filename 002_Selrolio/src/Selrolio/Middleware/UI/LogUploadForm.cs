/*
 * Lets the user pick a customer branch and a date, then sends that day's log archive to the
 * log-upload API in three steps. On load, the combo box gets one SysLogChannel for each branch of
 * every customer config. On OK, the dated folder under Logs is zipped if no archive exists yet.
 * UploadMidLogFile then starts a multipart upload, sends the parts while partNoticeCallBack moves
 * the progress bar, and completes the upload.
 */
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI
{
    public partial class LogUploadForm : BaseForm
    {
        public LogUploadForm()
        {
            InitializeComponent();
        }

        private void LogUploadForm_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // There is one entry per customer-and-branch pair, so a customer with two branches
                // appears twice; the selected item later supplies custId and branchNo for the
                // remote path.
                var channelList = new List<SysLogChannel>();
                foreach (var custConfig in CustConfigHelper.GetInstrance())
                {
                    foreach (var item in custConfig.CustConfigBrs)
                    {
                        channelList.Add(SysLogChannel.GetInstrance(custConfig.CustId, item.BranchNo, custConfig.ProductCode));
                    }
                }
                 
                comboBox1.DataSource = channelList;
                comboBox1.DisplayMember = "Channel";
            }
        }

        #region 上传
        private void btnOK_Click(object sender, EventArgs e)
        {
            var selectDate = dateTimePicker1.Value.ToString("yyyy-MM-dd");
            var logPath = FileHelper.GetCurrentPath("Logs\\" + selectDate);
            // An existing archive is uploaded as it is, so a zip left from an earlier run is
            // reused rather than rebuilt from the folder.
            if (FileHelper.CheckFileExists(logPath + ".zip"))
            {
                UploadMidLogFile(logPath, selectDate);
            }
            else if (FileHelper.CheckDirectory(logPath))
            {
                ZipHelper.ZipFolder(logPath + ".zip", logPath, null, null, 6);
                UploadMidLogFile(logPath, selectDate);
            }
            else
            {
                MessageBoxEx.Notice("没有找到对应的日志文件");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UploadMidLogFile(string logPath, string selectDate)
        {
            var initializeHttpUrl = AppConfigHelper._LogUploadApiHost + "/api/FileTrans/FileUploadAliyun/InitiateMultipartUpload";
            var uploadPartHttpUrl = AppConfigHelper._LogUploadApiHost + "/api/FileTrans/FileUploadAliyun/UploadParts";
            var completePartHttpUrl = AppConfigHelper._LogUploadApiHost + "/api/FileTrans/FileUploadAliyun/CompleteUploadPart";
            var channel= (SysLogChannel) comboBox1.SelectedItem;
            progressBar1.Visible = true;

            // The remote key has the form YSZhuShouLog/<custId>/<branchNo>/<yyyy-MM-dd>.zip, so
            // uploading the same branch and day again targets the same key.
            var virtualDir = "YSZhuShouLog/" + channel.custId.ToString() + "/" + channel.branchNo + "/" + selectDate + ".zip";

            var uploadId = YsFileUploadHelper.InitiateMultipartUpload(channel, initializeHttpUrl, virtualDir, "1");

            long fileSize = 0;
            // Returns the part list and file size that CompleteUploadPart needs; the uploadId from
            // the previous step ties the three requests together.
            var partList = YsFileUploadHelper.UploadParts(channel,uploadPartHttpUrl, logPath + ".zip", virtualDir, uploadId, "1", out fileSize, this.partNoticeCallBack);

            var completeResult = YsFileUploadHelper.CompleteUploadPart(channel, completePartHttpUrl, virtualDir, uploadId, partList, "", selectDate + ".zip", fileSize, "", 1);

            // CompleteUploadPart returns null when there is no upload id or no part, or when its request
            // fails.
            MessageBoxEx.Notice(completeResult == null ? "上传失败" : "上传完成");
            progressBar1.Visible = false;
        }

        public void partNoticeCallBack(int point)
        {
            // Setting Value outside the bar's Minimum to Maximum range (0 to 100 unless changed)
            // throws, so point must stay in that range.
            progressBar1.Value = point;
        }

        #endregion
    }
}
