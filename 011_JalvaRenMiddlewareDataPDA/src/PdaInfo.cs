/*
 * Reads PDA base information from SQL Server stored procedures, either as a full list or
 * incrementally from a row version, and returns the rows in a ReturnModel list.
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
    /// PDA基础信息(过程pda_pr_get_pda_info；GetList2按row_version增量)
    /// </summary>
    public class PdaInfo
    {
        public ReturnModel<List<PdaInfoResponse>> GetList()
        {
            // No parameters are sent, so every call returns the whole set.
            return DBHelper.Instance.GetRMList<PdaInfoResponse>(ProcessRMType.SqlStore, "pda_pr_get_pda_info", new DbPars[0], DbModelType.SqlServer, "");
        }

        public ReturnModel<List<PdaInfoResponse>> GetList2(string row_version)
        {
            // A blank row_version is sent as "-1" instead of the "" that PdaSql.Str would produce.
            // For example, null or "  " becomes "-1", while "1234" passes unchanged.
            return DBHelper.Instance.GetRMList<PdaInfoResponse>(ProcessRMType.SqlStore, "pda_pr_get_pda_info2", new[] { PdaSql.Str("@row_version", string.IsNullOrWhiteSpace(row_version) ? "-1" : row_version, 50) }, DbModelType.SqlServer, "");
        }
    }
}
