/*
 * Runs the branch-list stored procedure on the default database and returns its rows as a typed
 * list of MaPrGetBranchListQueryResp. GetBranchListQuery takes @BranchNo and @DeliveryFlag from
 * the instance's BranchNo and DeliveryFlag properties, so callers set both before the call.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.BranchDI
{
    public class BranchWXDI:AbsBranchDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
        public string BranchNo { get; set; }
        public string DeliveryFlag { get; set; }
        public override ReturnModel<List<MaPrGetBranchListQueryResp>> GetBranchListQuery(string operId, string sheetType
            , string columnType, string branchno)
        {
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value=operId},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@SheetType",Value=sheetType},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@ColumnType",Value=columnType},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@BranchNo",Value=BranchNo},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@DeliveryFlag",Value=DeliveryFlag}
                };
            // GetRMList runs the procedure in SqlStore mode and maps each returned row to
            // MaPrGetBranchListQueryResp inside a ReturnModel.
            return GetDBHelper().GetRMList<MaPrGetBranchListQueryResp>(Common.Imp.Sys.ProcessRMType.SqlStore, "ma_pr_get_branch_list_query", p);
        }
    }
}
