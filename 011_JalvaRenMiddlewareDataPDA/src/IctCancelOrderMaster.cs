/*
 * Writes a cancel-order master row through PdaSql.InsertRequest and runs
 * pda_pr_insert_cancel_order for a sheet_no. Process reads rows that are already written, so
 * Insert must come first.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// PDA退货(取消订货)单主表
    /// </summary>
    public class IctCancelOrderMaster : SuperDAl
    {
        /// <summary>
        /// 审核：过程 pda_pr_insert_cancel_order 读取已写入的主表与明细并生成正式单据
        /// </summary>
        public ReturnModel<string> Process(string sheet_no)
        {
            return PdaSql.ProcessSheet("pda_pr_insert_cancel_order", sheet_no);
        }
        public ReturnModel<string> Insert(IctCancelOrderMasterRequest req)
        {
            return PdaSql.InsertRequest(null, "ic_t_cancel_order_master", req);
        }
    }
}
