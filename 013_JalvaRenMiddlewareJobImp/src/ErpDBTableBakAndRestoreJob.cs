/*
 * Backs up the configured database tables of one customer branch once a day and restores them on
 * demand. A timer ticks about every ten minutes. Inside the daily backup window, each table is
 * read in key-ordered pages of up to 200,000 rows, and each page is written to CSV, zipped and
 * sent by multipart upload. ErpDBTableDownload fetches the branch's backup zips and unzips them
 * into DBRestore\temp. ErpDBTableRestore then copies, truncates and bulk-loads each table from
 * those CSVs. The _isBacking and _isRestoring flags stop a backup and a download or restore from
 * running at the same time.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.FileUpload.AppDBFile;
using JalvaRen.Middleware.Common.Imp.FileUpload.Log;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Job.Imp
{
    public class ErpDBTableBakAndRestoreJob
    {
        /// <summary>
        /// Ten minutes in milliseconds, used as the delay between timer ticks.
        /// </summary>
        private int _syncInterval = 10 * 60 * 1000;
        /// <summary>
        /// Rows per CSV page. With at most 15 pages, one table backs up at most 3,000,000 rows.
        /// </summary>
        private int _pageSize = 200000;
        private string _dbBackDirectory = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"DBBack\");
        private string _dbRestoreDirectory = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"DBRestore\");
        private static ErpDBTableBakAndRestoreJob _instance;
        private System.Threading.Timer _timer;
        /// <summary>
        /// Date (yyyy-MM-dd) of the last window that ran. The 30-minute window spans about three
        /// ticks, and this stops the second and third from repeating the backup.
        /// </summary>
        private string lastBackUpDate;
        private bool _isRestoring = false;
        private bool _isBacking = false;
        private int _custId = -1;
        private string _sqlConn;
        private string _branchNo;
        private string _productCode;
        public IErpDBTableBakAndRestoreNoticeForm Form;
        /// <summary>
        /// Creates the database helper for the backup from the connection string (tests supply
        /// their rows through their own helper).
        /// </summary>
        internal static Func<string, AbsHelper> DBHelperCreator = AbsHelper.CreateDBHelper;

        /// <summary>
        /// Returns the one shared instance. Arguments are validated and stored only on the first
        /// call; a later call with other values still gets the first connection, customer and
        /// branch.
        /// </summary>
        public static ErpDBTableBakAndRestoreJob GetInstance(string sqlConn, int custId, string br, string productCode)
        {
            if (_instance == null)
            {
                if (string.IsNullOrWhiteSpace(sqlConn) || custId <= 0 || string.IsNullOrWhiteSpace(br) || string.IsNullOrWhiteSpace(productCode))
                {
                    throw new Exception("构造参数不能为空");
                }
                _instance = new ErpDBTableBakAndRestoreJob();
                _instance._sqlConn = sqlConn;
                _instance._custId = custId;
                _instance._branchNo = br;
                _instance._productCode = productCode;
            }
            return _instance;
        }


        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            // Does nothing unless the JSON file has an entry whose ProductCode contains this code
            // between commas. A due time of 0 makes the first tick run at once.
            var config = ErpDBTableBakAndRestoreConfigJson.CreateInstrance()?.Where(x => x.ProductCode.Contains("," + _productCode + ",")).FirstOrDefault();
            if (config == null)
            {
                return;
            }
            _timer = new System.Threading.Timer(TimerCallbackJob, null, 0, _syncInterval);
        }

        private void TimerCallbackJob(object state)
        {
            var t = _timer;
            if (t != null)
            {
                // The timer is stopped while a backup runs and re-armed afterwards, so a long
                // backup never overlaps itself.
                t.Change(System.Threading.Timeout.Infinite, 0);
                ErpDBTableBak();
                // Re-armed as a one-shot with period 0, so the next tick comes one interval after
                // this backup ends rather than on a fixed schedule.
                t.Change(_syncInterval, 0);
            }
        }

        private void ErpDBTableBak()
        {
            // Cheap exit when today's date has already run; the exact date of the window is
            // checked again below.
            if (lastBackUpDate == DateTime.Now.ToString("yyyy-MM-dd"))
            {
                return;
            }
            // Interval is the window start as an HH:mm:ss string from the remote job settings. A
            // failed or missing answer skips this tick.
            string interval = GetWorkInterval();
            if (string.IsNullOrWhiteSpace(interval))
            {
                return;
            }
            DateTime nowTime = DateTime.Now;
            string now = nowTime.ToString("HH:mm:ss");
            string past = nowTime.AddMinutes(-30).ToString("HH:mm:ss");
            // Zero-padded time strings sort like clock times. The window is [start, start+30 min):
            // afterStart means start < now, and withinWindow means start >= now-30 min.
            bool afterStart = string.Compare(interval, now, true) < 0;
            bool withinWindow = string.Compare(interval, past, true) >= 0;
            // Normally both tests must hold. When now-30 min wraps past midnight, either one is
            // enough. Example: start 02:00, now 02:10, past 01:40 gives true and true, so the
            // backup runs. Start 23:50 at now 00:10, past 23:40, passes on withinWindow alone.
            if (string.Compare(past, now, true) <= 0 ? !(afterStart && withinWindow) : !(afterStart || withinWindow))
            {
                return;
            }
            // A window that began before midnight belongs to the previous day.
            string runDate = (afterStart ? nowTime : nowTime.AddDays(-1)).ToString("yyyy-MM-dd");
            // With start 23:50 and now 00:10, runDate is yesterday, so a tick just after midnight
            // does not repeat yesterday's backup.
            if (lastBackUpDate == runDate)
            {
                return;
            }

            //restore 中
            if (_isRestoring)
            {
                return;
            }
            //备份
            var configs = ErpDBTableBakAndRestoreConfigJson.CreateInstrance();
            if (configs == null)
            {
                return;
            }

            if (!System.IO.Directory.Exists(_dbBackDirectory))
            {
                System.IO.Directory.CreateDirectory(_dbBackDirectory);
            }
            // Set before the table loop; a download or restore started meanwhile sees it and
            // refuses to run.
            _isBacking = true;
            var config = configs.Where(x => x.ProductCode.Contains("," + _productCode + ",")).FirstOrDefault();
            AbsHelper db = DBHelperCreator(_sqlConn);
            AppDBFileMultipartUploadUtil upload = AppDBFileMultipartUploadUtil.Create();
            // One timestamp shared by every file of this run and passed with each completed
            // upload.
            var lastUploadTime = DateTimeHelper.ConvertDateTimeInt(DateTime.Now).ToString();
            foreach (var dbTable in config.Tables)
            {
                if (string.IsNullOrWhiteSpace(dbTable))
                {
                    continue;
                }
                try
                {
                    // Rows with keyno > 0 are the key columns, taken in the returned order to
                    // build both the order by and the keyset filter. A table without key columns
                    // is read unordered.
                    var primaryKeyDs = db.GetTablePrimaryColumnsWithIdentity(dbTable);
                    int resultCount = 0;
                    string maxPrimaryKeyValue = string.Empty;
                    string primaryKeyOrderStr = string.Empty;
                    if (primaryKeyDs != null && primaryKeyDs.Tables != null)
                    {
                        foreach (System.Data.DataRow row in primaryKeyDs.Tables[0].Rows)
                        {
                            if (Convert.ToInt32(row["keyno"]) > 0)
                            {
                                primaryKeyOrderStr += (row["name"]?.ToString() + ",");
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(primaryKeyOrderStr))
                        {
                            primaryKeyOrderStr = " order by " + primaryKeyOrderStr.TrimEnd(',');
                        }
                    }
                    string primaryKeyWhereStr = string.Empty;
                    // Page number used in file names, e.g. Orders_0.csv, then Orders_1.csv. The
                    // restore reads the files back in this order.
                    int fileserial = 0;
                    do
                    {
                        resultCount = 0;
                        maxPrimaryKeyValue = string.Empty;
                        // With keys (A,B), a later page reads e.g. "select top 200000 * from T
                        // where A>'5' or A='5' and B>'7' order by A,B".
                        string selectPageSql = string.Format("select top {0} * from {1}{2}{3}", _pageSize, dbTable, primaryKeyWhereStr, primaryKeyOrderStr);
                        LogWriter.Current.WriteText(AllowLogType.Debug, selectPageSql, "");
                        // Writes the page to CSV and reports the row count plus the last row's
                        // values as one tab-separated string, which the filter below indexes.
                        db.WriteCSVFlie(selectPageSql, 60, _dbBackDirectory + dbTable + "_" + fileserial + ".csv", out resultCount, out maxPrimaryKeyValue);
                        ZipUtil.ZipFile(_dbBackDirectory + dbTable + "_" + fileserial + ".csv", _dbBackDirectory + dbTable + "_" + fileserial + ".zip");

                        // Object path is YSZhuShouDBBak/custId/branch/ followed by the zip's file
                        // name.
                        var objectName = @"YSZhuShouDBBak/" + _custId + "/" + _branchNo + "/" + dbTable + "_" + fileserial + ".zip";
                        // Starts a multipart upload and returns its id, which the part upload and
                        // the completion call both need.
                        var uploadId = upload.InitiateMultipartUpload(new Dictionary<string, string>() { { "objectName", objectName }, { "type", "4" } });
                        LogUploadPartsReq logReq = new LogUploadPartsReq()
                        {
                            FileToUpload = _dbBackDirectory + dbTable + "_" + fileserial + ".zip",
                            ObjectName = objectName,
                            UploadId = uploadId,
                            ProcessNotice = null
                        };
                        var partETags = upload.UploadParts(logReq);
                        upload.CompleteUploadPart(objectName, uploadId, partETags, _custId, _branchNo, "", dbTable + "_" + fileserial + ".zip", fileserial, lastUploadTime);
                        // Only the CSV is removed here; the zip stays in DBBack.
                        System.IO.File.Delete(_dbBackDirectory + dbTable + "_" + fileserial + ".csv");

                        // A full page may have more rows after it; a shorter page ends the table.
                        if (resultCount >= _pageSize && primaryKeyDs != null && primaryKeyDs.Tables != null)
                        {
                            primaryKeyWhereStr = string.Empty;
                            string keyEqualStr = string.Empty;
                            // colorder is the 1-based column position, so key column 3 reads
                            // element 2 of this split.
                            string[] maxPrimaryKeyValueArray = maxPrimaryKeyValue.Split('\t');
                            foreach (System.Data.DataRow row in primaryKeyDs.Tables[0].Rows)
                            {
                                if (Convert.ToInt32(row["keyno"]) > 0)
                                {
                                    // Quotes are doubled so key values containing ' stay inside
                                    // the SQL literal. The rows after the last key read
                                    // "k1>v1 or k1=v1 and k2>v2 ...", as and binds before or.
                                    string keyValue = maxPrimaryKeyValueArray[Convert.ToInt32(row["colorder"]) - 1].Replace("'", "''");
                                    primaryKeyWhereStr += keyEqualStr + row["name"]?.ToString() + ">'" + keyValue + "' or ";
                                    keyEqualStr += row["name"]?.ToString() + "='" + keyValue + "' and ";
                                }
                            }
                            if (!string.IsNullOrWhiteSpace(primaryKeyWhereStr))
                            {
                                // Strips the trailing " or " left by the loop.
                                primaryKeyWhereStr = " where " + primaryKeyWhereStr.TrimEnd().TrimEnd('r').TrimEnd('o');
                            }
                            else
                            {
                                // With no key columns there is nothing to page by, so the serial
                                // is pushed to 15 and the loop ends after this first page.
                                fileserial = 15;
                            }
                        }
                        fileserial++;
                    } while (resultCount >= _pageSize && fileserial < 15);
                }
                catch (Exception ex)
                {
                    // A failing table is logged and skipped; the remaining tables still run.
                    LogWriter.Current.WriteEx(AllowLogType.Error, "单表操作异常:" + dbTable, ex);
                }
            }
            // Recorded even when some tables failed, so those tables wait for the next day's
            // window.
            lastBackUpDate = runDate;
            _isBacking = false;
        }


        /// <summary>
        /// 获取允许备份时间
        /// </summary>
        /// <returns></returns>
        private string GetWorkInterval()
        {
            try
            {
                // Uses the first entry whose JobType is "ErpDBTableBakAndRestoreJob". Any other
                // code, a missing entry or an exception returns null, which skips the backup.
                var res = BusinessFactory.CreateBusinessBoss().GetJobTimeInfo(_custId, _branchNo);
                if (res.code == "0000")
                {
                    var job = res.data.Where(n => n.JobType == "ErpDBTableBakAndRestoreJob")?.FirstOrDefault();
                    if (job != null)
                    {
                        return job.Interval;
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DB备份时间间隔异常", ex);
            }
            return null;
        }

        /// <summary>
        /// 下载指定编码表，下载文件并解压，下载和解压 仅能执行一次
        /// </summary>
        public void ErpDBTableDownload()
        {
            // Set before the checks so a timer tick cannot start a backup meanwhile; every early
            // return clears it again.
            _isRestoring = true;
            var configs = ErpDBTableBakAndRestoreConfigJson.CreateInstrance();
            if (configs == null)
            {
                _isRestoring = false;
                return;
            }

            if (!System.IO.Directory.Exists(_dbRestoreDirectory))
            {
                System.IO.Directory.CreateDirectory(_dbRestoreDirectory);
            }

            // A running backup makes the download refuse with a notice instead of waiting for it.
            if (_isBacking)
            {
                Form?.NoticeForm("异常状态：数据正在备份");
                _isRestoring = false;
                return;
            }

            // Asks the upload API host for this branch's backup file list; Item1 reports success
            // and Item2 holds the JSON body.
            var res = HttpHelper.GetHttp(RequestUrl._LogUploadApiHost + string.Format("/api/FileTrans/FileUploadAliyun/GetErpDBTableBakAndRestoreFile?CustId={0}&BranchNo={1}", _custId, _branchNo), "UTF-8");
            if (!res.Item1)
            {
                Form?.NoticeForm("数据下载异常");
                _isRestoring = false;
                return;
            }
            var _data = JsonHelper.JsonConvertDeserialize<ReturnModel<List<appdbdbfile>>>(res.Item2);
            if (!_data.Success || _data.Data == null || _data.Data.Count <= 0)
            {
                Form?.NoticeForm("未找到本月最后一次的备份文件");
                _isRestoring = false;
                return;
            }
            var config = configs.Where(x => x.ProductCode.Contains("," + _productCode + ",")).FirstOrDefault();
            // Each listed file is handled on its own; a failure is reported to the form and the
            // loop moves on to the next file.
            foreach (var row in _data.Data)
            {
                try
                {
                    // Names end in "_N.zip"; cutting at the last '_' maps "Orders_0.zip" back to
                    // "Orders", for any page number.
                    if (string.IsNullOrWhiteSpace(row?.FileName) || row.FileName.Length < 6)
                    {
                        continue;
                    }
                    // The match ignores case. A file whose table is not configured for this
                    // product is skipped.
                    var dbtable = config.Tables.Where(x => string.Compare(row.FileName.Substring(0, Math.Max(0, row.FileName.LastIndexOf('_'))), x, true) == 0).FirstOrDefault();
                    if (string.IsNullOrWhiteSpace(dbtable))
                    {
                        continue;
                    }
                    Form?.NoticeForm("开始下载文件" + row.FileName);
                    if (HttpHelper.HttpDownload(row.DownloadUrl, _dbRestoreDirectory + row.FileName))
                    {
                        Form?.FileDownloadComplete(dbtable, row.FileName);
                        Form?.NoticeForm("开始解压文件" + row.FileName);
                        // All zips extract into one temp folder, where ErpDBTableRestore looks for
                        // table_N.csv files.
                        ZipUtil.UnZipFile(_dbRestoreDirectory + row.FileName, _dbRestoreDirectory + "temp");
                    }
                }
                catch (Exception ex)
                {
                    Form?.NoticeForm("单表下载异常" + row.FileName + ":" + ex.Message);
                    LogWriter.Current.WriteEx(AllowLogType.Error, "单表下载异常:" + row.FileName, ex);
                }
            }
            Form?.NoticeForm("下载操作结束");

            _isRestoring = false;

        }

        /// <summary>
        /// 还原下载的数据
        /// </summary>
        public void ErpDBTableRestore()
        {
            // Claims the restore flag at once, as ErpDBTableDownload does, and clears it on every
            // early return.
            _isRestoring = true;
            var configs = ErpDBTableBakAndRestoreConfigJson.CreateInstrance();
            if (configs == null)
            {
                _isRestoring = false;
                return;
            }

            if (!System.IO.Directory.Exists(_dbRestoreDirectory))
            {
                System.IO.Directory.CreateDirectory(_dbRestoreDirectory);
            }

            if (_isBacking)
            {
                Form?.NoticeForm("异常状态：数据正在备份");
                _isRestoring = false;
                return;
            }

            var config = configs.Where(x => x.ProductCode.Contains("," + _productCode + ",")).FirstOrDefault();
            // Calls AbsHelper.CreateDBHelper directly, so replacing DBHelperCreator affects only
            // backups.
            AbsHelper db = AbsHelper.CreateDBHelper(_sqlConn);
            foreach (var dbTable in config.Tables)
            {
                if (string.IsNullOrWhiteSpace(dbTable))
                {
                    continue;
                }
                try
                {
                    // Page 0 decides whether the table is replaced at all; without it the table is
                    // left untouched and the loop below stops at once.
                    bool IsFileExist = System.IO.File.Exists(_dbRestoreDirectory + @"temp\" + dbTable + "_0.csv");
                    if (IsFileExist)
                    {
                        Form?.NoticeForm("开始备份" + dbTable + "到" + dbTable + "_yunshangbak，并清空");
                        // The copy to table_yunshangbak is made only if that table does not exist
                        // yet, so it keeps the data from before the first restore. The truncate
                        // runs every time.
                        string backupTable = "if not exists(select 1 from sysobjects where name = '" + dbTable + "_yunshangbak') begin select * into " + dbTable + "_yunshangbak from " + dbTable + "; end;truncate table " + dbTable + ";";
                        db.ProcessRM(backupTable, 300);
                    }
                    // Loads pages 0 to 14 in order and stops at the first missing file, matching
                    // the backup's limit of 15 pages.
                    for (int i = 0; i < 15; i++)
                    {
                        string filePath = _dbRestoreDirectory + @"temp\" + dbTable + "_" + i + ".csv";
                        if (!System.IO.File.Exists(filePath))
                        {
                            break;
                        }
                        Form?.NoticeForm(@"开始还原文件\DBRestore\temp\" + dbTable + "_" + i + ".csv");
                        var datatable = FileHelper.OpenCSV(filePath);
                        var disableConstraint = "alter table " + dbTable + " disable trigger all;";
                        var enableConstraint = "alter table " + dbTable + " enable trigger all;";
                        Form?.NoticeForm("开始导入数据");
                        // Passes statements that disable all triggers on the table before the
                        // insert and re-enable them after it.
                        db.BulkInsertKeepNulls(datatable, dbTable, disableConstraint, enableConstraint);
                    }
                    if (IsFileExist)
                    {
                        // The form is told of completion only for tables that had a page 0.
                        Form?.FileRestoreComplete(dbTable);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported per table, and the next table is still restored.
                    Form?.NoticeForm(dbTable + "表还原异常:" + ex.Message);
                    LogWriter.Current.WriteEx(AllowLogType.Error, "单表操作异常:" + dbTable, ex);
                }
            }
            Form?.NoticeForm("还原操作结束");
            _isRestoring = false;
        }

    }
}
