/*
 * Downloads alternate item barcodes incrementally by row_version and lists them page by page for
 * the app, both through SQL Server procedures.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 商品多条码(bi_t_item_barcode)：增量下载与分页
    /// </summary>
    public class BitItemBarcode
    {
        public ReturnModel<List<Model.PDA.BitItemBarcode>> GetList(string row_version)
        {
            // A blank row_version becomes "-1" before the call.
            return DBHelper.Instance.GetRMList<Model.PDA.BitItemBarcode>(ProcessRMType.SqlStore, "pda_pr_get_item_barcode", new[] { PdaSql.Str("@row_version", string.IsNullOrWhiteSpace(row_version) ? "-1" : row_version, 50) }, DbModelType.SqlServer, "");
        }

        /// <summary>
        /// 分页；pager[0]为总页数，pager[1]为总记录数(默认第1页、每页10条)
        /// </summary>
        public ReturnModel<List<BitItemBarcode2>> GetAllList(BitItemBarcodeRequest2 req, ref object[] pager)
        {
            // req may be null. A missing or blank page index or size falls back to "1" and "10".
            // Both are sent as text, so a non-numeric value reaches the procedure unchanged.
            DbPars[] pars =
            {
                PdaSql.Str("@CurrPageIndex", string.IsNullOrWhiteSpace(req?.currpageindex) ? "1" : req.currpageindex, 50),
                PdaSql.Str("@PageSize", string.IsNullOrWhiteSpace(req?.pagesize) ? "10" : req.pagesize, 50),
                PdaSql.Out("@TotalPages", 50), PdaSql.Out("@TotalRecords", 50)
            };
            // @TotalPages and @TotalRecords are declared last, in the same order as pager's two
            // slots.
            return DBHelper.Instance.GetRMList<BitItemBarcode2>("pda_pr_get_item_barcode_app", pars, ref pager, DbModelType.SqlServer);
        }
    }
}
