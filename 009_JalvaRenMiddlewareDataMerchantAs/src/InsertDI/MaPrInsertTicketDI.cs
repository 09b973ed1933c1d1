/*
 * Offers one call for ticket sheets through a lazily created shared instance. Its Process binds a
 * sheet number as @sheet_no, with blank input becoming "", and returns what DBHelper.GetRM maps
 * from the named routine ma_pr_insert_ticket into MaPrInsertTicketResp for the given customer id.
 */
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.InsertDI
{
    public class MaPrInsertTicketDI : BaseDI
    {
        private static MaPrInsertTicketDI instanse;

        public static MaPrInsertTicketDI Instance
        {
            get
            {
                // The first read creates the object; later reads reuse the same one.
                if (instanse == null)
                {
                    instanse = new MaPrInsertTicketDI();  // 也是线程不安全的
                }
                return instanse;
            }
        }
        public ReturnModel<MaPrInsertTicketResp> Process(string sheetNo,string custId)
        {
            DbPars[] pars = {
                  new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo }
                                                                        };
            return DBHelper.Instance.GetRM<MaPrInsertTicketResp>("ma_pr_insert_ticket", pars, DbModelType.SqlServer, custId);
        }

    }
}
