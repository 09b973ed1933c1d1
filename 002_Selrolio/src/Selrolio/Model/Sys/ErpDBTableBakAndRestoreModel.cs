/*
 * Lists the business tables to back up and restore per product, and one restore-window row with a
 * table, its file name, and the download and restore results as text.
 */
using System.Collections.Generic;

namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 需要备份还原的业务表，ProductCode 为 ",code1,code2," 形式
    /// </summary>
    public class ErpDBTableBakAndRestoreModel
    {
        public string ProductCode { get; set; }
        public List<string> Tables { get; set; } = new List<string>();
    }

    /// <summary>
    /// 还原窗口的一行
    /// </summary>
    public class ErpDBTableBakAndRestoreConfigRow
    {
        public string DBTable { get; set; }
        public string FileName { get; set; }
        public string DownloadRes { get; set; }
        public string RestoreRes { get; set; }
    }
}
