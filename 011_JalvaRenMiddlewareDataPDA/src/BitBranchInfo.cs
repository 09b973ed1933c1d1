/*
 * Downloads branch records changed since a given row_version, choosing one of three procedures by
 * product line, and looks up one branch_id by branch_no. Every download goes through Get, which
 * normalizes the version before the procedure is called.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 门店档案(bi_t_branch_info)按row_version增量下载：大玩家系列与预订(22)各有自己的过程
    /// </summary>
    public class BitBranchInfo
    {
        public ReturnModel<List<Model.PDA.BitBranchInfo>> GetList(string row_version) { return Get("pda_pr_get_branch_info", row_version); }

        public ReturnModel<List<Model.PDA.BitBranchInfo>> GetForDwtList(string row_version) { return Get("dwt_pr_get_branch_info", row_version); }

        public ReturnModel<List<Model.PDA.BitBranchInfo>> GetYuDingList(string row_version) { return Get("yd_pr_get_branch_info", row_version); }

        /// <summary>
        /// branch_id of the branch with this branch_no ("" when there is none).
        /// </summary>
        public string GetBranchId(string branch_no)
        {
            // A null branch number is sent as "", so the parameter value is never null.
            return DBHelper.Instance.GetModelStr(ProcessRMType.SQL, "select branch_id from bi_t_branch_info where branch_no = @branch_no",
                new[] { PdaSql.Str("@branch_no", branch_no ?? "", 50) }, DbModelType.SqlServer);
        }

        private ReturnModel<List<Model.PDA.BitBranchInfo>> Get(string proc, string row_version)
        {
            // A blank row_version is replaced by "-1" before it reaches the procedure; any other
            // value is passed through as text.
            return DBHelper.Instance.GetRMList<Model.PDA.BitBranchInfo>(ProcessRMType.SqlStore, proc,
                new[] { PdaSql.Str("@row_version", string.IsNullOrWhiteSpace(row_version) ? "-1" : row_version, 50) }, DbModelType.SqlServer, "");
        }
    }
}
