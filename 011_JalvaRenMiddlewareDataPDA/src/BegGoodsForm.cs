/*
 * Fetches approved requisition headers and their detail lines through two SQL Server procedures
 * called via DBHelper.Instance. Both procedures take the same approve_date and branch_no pair
 * built by Pars, so a caller that wants matching headers and lines passes identical arguments to
 * both methods.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 要货单：门店已审核、审核日期在approve_date之后的主表与明细
    /// </summary>
    public class BegGoodsForm
    {
        public ReturnModel<List<BegGoodsFormMaster>> GetMasterList(string approve_date, string branch_no)
        {
            return DBHelper.Instance.GetRMList<BegGoodsFormMaster>(ProcessRMType.SqlStore, "pda_pr_get_beg_goods_master", Pars(approve_date, branch_no), DbModelType.SqlServer, "");
        }

        public ReturnModel<List<BegGoodsFormDetail>> GetDetailList(string approve_date, string branch_no)
        {
            return DBHelper.Instance.GetRMList<BegGoodsFormDetail>(ProcessRMType.SqlStore, "pda_pr_get_beg_goods_detail", Pars(approve_date, branch_no), DbModelType.SqlServer, "");
        }

        private static DbPars[] Pars(string approve_date, string branch_no)
        {
            // Both values are sent unchanged as text of up to 50 characters; the date is passed as
            // a string, not as a date type.
            return new[] { PdaSql.Str("@approve_date", approve_date, 50), PdaSql.Str("@branch_no", branch_no, 50) };
        }
    }
}
