/*
 * Downloads supplier and client records changed since a row_version from one SQL Server procedure.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 供应商/客户档案按row_version增量(过程pda_pr_get_supcust_info)
    /// </summary>
    public class BitSupcustInfo
    {
        public ReturnModel<List<Model.PDA.BitSupcustInfo>> GetListByPage(string row_version)
        {
            // A blank row_version is replaced by "-1" before the call, as in the other incremental
            // downloads.
            return DBHelper.Instance.GetRMList<Model.PDA.BitSupcustInfo>(ProcessRMType.SqlStore, "pda_pr_get_supcust_info", new[] { PdaSql.Str("@row_version", string.IsNullOrWhiteSpace(row_version) ? "-1" : row_version, 50) }, DbModelType.SqlServer, "");
        }
    }
}
