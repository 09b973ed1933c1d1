/*
 * One money in or out record for upload, holding company, branch numbers, business date, amount,
 * direction flag, remark and operator.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 上传NDA-InOut实体
    /// </summary>
    public class DataUploadInOutFlow
    {
        public Nullable<int> Custid { get; set; }
        public string ls_branch_no { get; set; }
        public DateTime dbusiness { get; set; }
        public decimal namt { get; set; }
        public bool inout { get; set; }
        public string remark { get; set; }
        public string branch_no { get; set; }
        public string oper_id { get; set; }
        /// <summary>
        /// oper_date is plain text while dbusiness is a DateTime, so nothing here parses or checks
        /// its format.
        /// </summary>
        public string oper_date { get; set; }
    }
}
