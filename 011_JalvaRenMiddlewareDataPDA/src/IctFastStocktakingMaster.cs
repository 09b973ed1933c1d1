/*
 * Writes the fast stocktaking master row and runs pda_pr_insert_fast_stocktaking on a sheet_no.
 * The master and detail inserts must precede Process for the same sheet.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 快速盘点单主表
    /// </summary>
    public class IctFastStocktakingMaster : SuperDAl
    {
        /// <summary>
        /// 审核：过程 pda_pr_insert_fast_stocktaking 读取已写入的主表与明细并生成正式单据
        /// </summary>
        public ReturnModel<string> Process(string sheet_no)
        {
            return PdaSql.ProcessSheet("pda_pr_insert_fast_stocktaking", sheet_no);
        }
        public ReturnModel<string> Insert(IctFastStocktakingMasterRequest req)
        {
            return PdaSql.InsertRequest(null, "ic_t_fast_stocktaking_master", req);
        }
    }
}
