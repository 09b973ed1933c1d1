using System;

namespace JalvaRen.Middleware.Model.Data.Promotion
{
    /// <summary>
    /// This holds a branch's id, code and name. Nothing here checks that they are filled or
    /// consistent.
    /// </summary>
    public class ThisBranchInfo
    {

        /// <summary>
        /// ID编号
        /// </summary>
        public Int32 branch_id { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public String branch_no { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public String branch_name { get; set; }
    }
}
