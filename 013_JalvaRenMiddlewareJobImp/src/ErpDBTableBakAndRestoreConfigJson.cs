/*
 * Loads and caches, from a JSON file under the application base directory, the lists of tables to
 * back up for each product. It also declares the plain data shapes used by the backup job,
 * including the file record that the restore download deserializes.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using System.IO;

namespace JalvaRen.Middleware.Job.Imp
{
    public class ErpDBTableBakAndRestoreConfigJson
    {
        /// <summary>
        /// Holds the result of the first load that produced a list. It stays null while the file is
        /// missing, so each later call looks for the file again.
        /// </summary>
        private static List<ErpDBTableBakAndRestoreConfigJson> _instrance = null;
        /// <summary>
        /// The job matches this field by substring on ",code,", so entries list codes with a
        /// leading and trailing comma, e.g. ",A01,B02,".
        /// </summary>
        public string ProductCode { get; set; }
        public string[] Tables { get; set; }

        public static List<ErpDBTableBakAndRestoreConfigJson> CreateInstrance()
        {
            if (_instrance != null)
            {
                return _instrance;
            }
            string filePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"XML\ErpDBTableBakAndRestore.json");
            if (!System.IO.File.Exists(filePath))
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "ErpDBTableBakAndRestoreConfigJson", new Exception("配置文件 " + filePath + " 不存在"));
                _instrance = null;
                return null;
            }
            // A non-null parse result is cached for the life of the process, so later edits to the
            // file are not seen until restart.
            _instrance = JsonHelper.JsonConvertDeserialize<List<ErpDBTableBakAndRestoreConfigJson>>(File.ReadAllText(filePath));
            return _instrance;
        }

    }

    public class ErpDBTableBakAndRestoreConfigRow
    {
        public string DBTable { get; set; }
        public string FileName { get; set; }
        public string DownloadRes { get; set; }
        public string RestoreRes { get; set; }

    }


    /// <summary>
    /// Server record for one uploaded backup file. The download uses FileName to find the table and
    /// DownloadUrl to fetch the file.
    /// </summary>
    public class appdbdbfile
    {

        public int Id { get; set; }
        public int CustId { get; set; }
        public string BranchNo { get; set; }
        public string FileName { get; set; }
        public DateTime UploadTime { get; set; }
        public string FileMd5 { get; set; }
        public int ClientType { get; set; }
        public string DownloadUrl { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize { get; set; }

        public string SerialNo { get; set; }

    }
}
