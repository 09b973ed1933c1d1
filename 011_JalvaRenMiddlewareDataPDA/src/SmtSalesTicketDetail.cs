/*
 * Inserts wholesale sheet detail rows by reflecting each request object's properties into columns
 * of the same names.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 批发销售单明细(sm_t_sales_ticket_detail)
    /// </summary>
    public class SmtSalesTicketDetail : SuperDAl
    {
        public ReturnModel<string> WholeSales_DetailInsert(SmtSalesTicketDetailRequest req)
        {
            // No transaction is passed, so each row commits on its own on the default connection.
            return PdaSql.InsertRequest(null, "sm_t_sales_ticket_detail", req);
        }

        public ReturnModel<string> WholeSalesOrder_DetailInstert(SmtSalesTicketWholeSalesOrderDetailRequest req)
        {
            // Same table as the ticket detail; the order request type decides which columns are
            // written.
            return PdaSql.InsertRequest(null, "sm_t_sales_ticket_detail", req);
        }
    }
}
