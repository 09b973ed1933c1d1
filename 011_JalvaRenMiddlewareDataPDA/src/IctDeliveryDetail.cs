/*
 * Fetches delivery-out detail lines for one branch that were approved after a given date, through
 * pda_pr_get_delivery_detail. The result list is returned whole.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 配送出库单明细：门店已审核、审核日期在approve_date之后的单据
    /// </summary>
    public class IctDeliveryDetail
    {
        public ReturnModel<List<Model.PDA.IctDeliveryDetail>> GetList(string approve_date, string branch_no)
        {
            // approve_date is passed as a length-50 string rather than a date, so the procedure
            // decides how to parse its format.
            return DBHelper.Instance.GetRMList<Model.PDA.IctDeliveryDetail>(ProcessRMType.SqlStore, "pda_pr_get_delivery_detail",
                new[] { PdaSql.Str("@approve_date", approve_date, 50), PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer, "");
        }
    }
}
