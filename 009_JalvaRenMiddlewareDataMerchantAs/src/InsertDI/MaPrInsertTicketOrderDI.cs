/*
 * Offers one call for ticket-order sheets through a lazily created shared instance. Its Process
 * binds a sheet number as @sheet_no, with blank input becoming "", and returns what DBHelper.GetRM
 * maps from the named routine ma_pr_insert_ticket_order into MaPrInsertTicketOrderResp.
 */
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.InsertDI
{
    public class MaPrInsertTicketOrderDI : BaseDI
    {
        private static MaPrInsertTicketOrderDI instanse;

        public static MaPrInsertTicketOrderDI Instance
        {
            get
            {
                // The first read creates the object; later reads reuse the same one.
                if (instanse == null)
                {
                    instanse = new MaPrInsertTicketOrderDI();  // 也是线程不安全的
                }
                return instanse;
            }
        }
        /// <summary>
        /// CustId is forwarded to GetRM unchanged, and nothing here checks it.
        /// </summary>
        public ReturnModel<MaPrInsertTicketOrderResp> Process(string sheetNo, string CustId)
        {
            DbPars[] pars = {
                  new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo }
                                                                        };
            return DBHelper.Instance.GetRM<MaPrInsertTicketOrderResp>("ma_pr_insert_ticket_order", pars, DbModelType.SqlServer, CustId);
        }

    }
}
