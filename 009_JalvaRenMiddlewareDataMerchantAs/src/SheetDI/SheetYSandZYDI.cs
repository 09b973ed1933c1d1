/*
 * Sheet data access on the default database. Its SheetDelete override passes the operator id as a
 * third parameter, @operid; the base version ignores operId. Null or whitespace values for all
 * three inputs become "" before ma_pr_sheet_delete runs through GetRM.
 */
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SheetDI
{
    /// <summary>
    /// 单据的YS和ZY版的实现，删除单据时带上员工编号
    /// </summary>
    public class SheetYSandZYDI : AbsSheetDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        public override ReturnModel<MaPrSheetDeleteResp> SheetDelete(string sheettype, string sheetno, string operId)
        {
            // The first two entries match AbsSheetDI.SheetDelete; only @operid is added. No Size
            // is set, unlike the sales parameters.
            DbPars[] dbPars =
            {
                new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName = "@sheettype", Value = string.IsNullOrWhiteSpace(sheettype) ? "" : sheettype},
                new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheetno) ? "" : sheetno},
                new DbPars {SqlDbType = SqlDbType.VarChar, ParameterName = "@operid", Value = string.IsNullOrWhiteSpace(operId) ? "" : operId},
            };
            return GetDBHelper().GetRM<MaPrSheetDeleteResp>("ma_pr_sheet_delete", dbPars);
        }
    }
}
