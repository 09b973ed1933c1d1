/*
 * Supplier variant chosen for product codes 4, 18, 19, 21 and 29. It uses the default database
 * helper and overrides the supplier list query so the same stored procedure also receives the
 * sheet type. queryType is accepted but not sent.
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
    public class SupInfoWXDI : AbsSupInfoDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
        public override ReturnModel<List<MaPrGetSupplierListQueryResp>> GetSupplierListQuery(string operId, string queryType, string sheettype)
        {
            DbPars[] pars ={ 
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(operId) ? "" : operId },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetType", Value = string.IsNullOrWhiteSpace(sheettype) ? "" : sheettype },
                      };
            return GetDBHelper().GetRMList<MaPrGetSupplierListQueryResp>(ProcessRMType.SqlStore, "ma_pr_get_supplier_list_query", pars);
        }
    }
}
