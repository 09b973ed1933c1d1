/*
 * Returns detail rows of approved wholesale sheets for a store from a stored procedure, passing an
 * approval-date cutoff and a store number, both as text.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 批发订单(原单)明细：门店已审核、审核日期在approve_date之后的单据(过程pda_pr_get_sales_ticket_detail)
    /// </summary>
    public class SmtSalesTicketOriDetail
    {
        public ReturnModel<List<SmtSalesTicketOriDetailResponse>> GetList(string approve_date, string branch_no)
        {
            // approve_date is sent unchanged as varchar(50), so its format is whatever the
            // procedure accepts; a blank value becomes "".
            return DBHelper.Instance.GetRMList<SmtSalesTicketOriDetailResponse>(ProcessRMType.SqlStore, "pda_pr_get_sales_ticket_detail",
                new[] { PdaSql.Str("@approve_date", approve_date, 50), PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer, "");
        }
    }
}
