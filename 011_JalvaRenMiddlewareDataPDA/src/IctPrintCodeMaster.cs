/*
 * Inserts the print code master row and runs pda_pr_insert_print_code for a sheet_no. Process
 * relies on the master and detail rows being written first.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 条码打印单主表
    /// </summary>
    public class IctPrintCodeMaster : SuperDAl
    {
        /// <summary>
        /// 审核：过程 pda_pr_insert_print_code 读取已写入的主表与明细并生成正式单据
        /// </summary>
        public ReturnModel<string> Process(string sheet_no)
        {
            return PdaSql.ProcessSheet("pda_pr_insert_print_code", sheet_no);
        }
        public ReturnModel<string> Insert(IctPrintCodeMasterRequest req)
        {
            return PdaSql.InsertRequest(null, "ic_t_print_code_master", req);
        }
    }
}
