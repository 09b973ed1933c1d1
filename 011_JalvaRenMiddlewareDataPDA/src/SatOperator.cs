/*
 * Loads a store's operators incrementally from one of two stored procedures that take the same
 * parameters, and reads a single operator by ID with plain SQL. The single read runs a list query,
 * reduces it to its first row and copies the list result's status fields across.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 操作员(sa_t_operator)：按门店增量下载(dwt_为大玩家系列产品的过程)，或取单个操作员
    /// </summary>
    public class SatOperator
    {
        public ReturnModel<List<Model.PDA.SatOperator>> GetListByPage(string row_version, string branch_no)
        {
            // A blank row_version becomes "-1" instead of "", and branch_no passes through Str.
            return DBHelper.Instance.GetRMList<Model.PDA.SatOperator>(ProcessRMType.SqlStore, "pda_pr_get_operator",
                new[] { PdaSql.Str("@row_version", string.IsNullOrWhiteSpace(row_version) ? "-1" : row_version, 50), PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer, "");
        }

        public ReturnModel<List<Model.PDA.SatOperator>> GetForDwtListByPage(string row_version, string branch_no)
        {
            // Same parameters as GetListByPage; only the procedure name differs.
            return DBHelper.Instance.GetRMList<Model.PDA.SatOperator>(ProcessRMType.SqlStore, "dwt_pr_get_operator",
                new[] { PdaSql.Str("@row_version", string.IsNullOrWhiteSpace(row_version) ? "-1" : row_version, 50), PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer, "");
        }

        /// <summary>
        /// 门店的某个操作员；没有时Data为null
        /// </summary>
        public ReturnModel<Model.PDA.SatOperator> GetSatOperator(SatOperatorRequest1 req)
        {
            // A null req sends "" as oper_id, and the query filters by oper_id alone.
            var list = DBHelper.Instance.GetRMList<Model.PDA.SatOperator>(ProcessRMType.SQL,
                "select * from sa_t_operator where oper_id=@oper_id", new[] { PdaSql.Str("@oper_id", req?.oper_id, 50) }, DbModelType.SqlServer, "");
            // RecordCount is capped at 1 to match the single object returned. Two matching rows,
            // for example, give RecordCount 1 and Data set to the first of them.
            return new ReturnModel<Model.PDA.SatOperator>
            {
                Success = list.Success,
                StatusNo = list.StatusNo,
                Message = list.Message,
                RecordCount = list.Data == null ? 0 : System.Math.Min(1, list.Data.Count),
                ExtInfo = list.ExtInfo,
                Data = list.Data == null || list.Data.Count == 0 ? null : list.Data[0]
            };
        }
    }
}
