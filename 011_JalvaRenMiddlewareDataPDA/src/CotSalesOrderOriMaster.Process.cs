/*
 * Reads the sales order master rows for one branch and approval date through the stored procedure
 * pda_pr_get_sales_order_master and returns them as a typed list inside a ReturnModel.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 销售订单(原始信息表)
    /// </summary>
    public class CotSalesOrderOriMaster
    {
        /// <summary>
        /// 按时间
        /// </summary>
        /// <param name="approve_date"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public ReturnModel<List<Model.PDA.CotSalesOrderOriMaster>> GetListByPage(string approve_date, string branch_no)
        {
            // Blank or null inputs become empty strings, and both are VarChar of size 50; the
            // method takes approve_date first, unlike the detail class, so callers must mind the
            // argument order.
            DbPars[] parm ={
                         new DbPars() { SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(branch_no)?"":branch_no },
                         new DbPars() { SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@approve_date", Value = string.IsNullOrWhiteSpace(approve_date)?"":approve_date },
                          };
            // The rows come back as CotSalesOrderOriMaster models inside the ReturnModel from
            // GetRMList.
            return DBHelper.Instance.GetRMList<Model.PDA.CotSalesOrderOriMaster>(ProcessRMType.SqlStore, "pda_pr_get_sales_order_master", parm);
        }

    }
}
