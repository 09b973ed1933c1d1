/*
 * Supplier variant chosen for product codes 2, 5, 9, 24 and 27. It uses the default database
 * helper and overrides the supplier list query to send operator ID, query type and sheet type to
 * the stored procedure the base class calls.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SupInfoDI
{
    public class SupInfoYSZYDI : AbsSupInfoDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
        public override ReturnModel<List<MaPrGetSupplierListQueryResp>> GetSupplierListQuery(string operId, string queryType, string sheettype)
        {
            DbPars[] pars ={ 
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(operId) ? "" : operId },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@QueryType", Value = string.IsNullOrWhiteSpace(queryType) ? "" : queryType },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetType", Value = string.IsNullOrWhiteSpace(sheettype) ? "" : sheettype },
                      };
            return GetDBHelper().GetRMList<MaPrGetSupplierListQueryResp>(ProcessRMType.SqlStore, "ma_pr_get_supplier_list_query", pars);
        }
    }
}
