/*
 * Writes wholesale sale and order master rows from request objects, then runs a stored procedure
 * on the sheet number to approve the sheet. The process methods send only @sheet_no, so the
 * sheet's rows must already be in place when they run. Sale sheets have two procedure variants and
 * order sheets have one.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 批发销售单主表(sm_t_sales_ticket_master)：写入后由过程审核(大玩家系列用dwt_过程)
    /// </summary>
    public class SmtSalesTicketMaster : SuperDAl
    {
        public ReturnModel<string> WholeSales_MasterInsert(SmtSalesTicketMasterRequest req)
        {
            // No transaction is passed, so this insert commits by itself and is not rolled back if
            // a later detail insert or process call fails.
            return PdaSql.InsertRequest(null, "sm_t_sales_ticket_master", req);
        }

        public ReturnModel<string> Process(string sheet_no)
        {
            // Returns the ProcessRM status of running the procedure on the default connection.
            return PdaSql.ProcessSheet("pda_pr_insert_sales_ticket", sheet_no);
        }

        public ReturnModel<string> ProcessForDWT(string sheet_no)
        {
            return PdaSql.ProcessSheet("dwt_pr_insert_sales_ticket", sheet_no);
        }

        /// <summary>
        /// 批发订货单：写入同一张主表，由订货单的过程审核
        /// </summary>
        public ReturnModel<string> WholeSalesOrder_MasterInstert(SmtSalesTicketWholeSalesOrderMasterRequest req)
        {
            return PdaSql.InsertRequest(null, "sm_t_sales_ticket_master", req);
        }

        public ReturnModel<string> Process_WholeSalesOrder(string sheet_no)
        {
            return PdaSql.ProcessSheet("pda_pr_insert_sales_order", sheet_no);
        }
    }
}
