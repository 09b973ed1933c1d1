/*
 * Reads the sales order detail rows for one branch and approval date through the stored procedure
 * pda_pr_get_sales_order_detail and returns them as a typed list inside a ReturnModel.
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
    /// 销售订单(原始信息表明细)
    /// </summary>
    public class CotSalesOrderOriDetail
    {
        /// <summary>
        /// 按时间
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="approve_date"></param>
        /// <returns></returns>
        public ReturnModel<List<Model.PDA.CotSalesOrderOriDetail>> GetListByPage(string branch_no,string approve_date)
        {
            // A null or whitespace-only argument is sent as an empty string, never as null, so the
            // procedure always receives both parameters; each is declared VarChar of size 50.
            DbPars[] parm ={
                         new DbPars() { SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(branch_no)?"":branch_no },
                         new DbPars() { SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@approve_date", Value = string.IsNullOrWhiteSpace(approve_date)?"":approve_date },
                          };
            // SqlStore makes the helper run the text as a stored procedure name, not as a SQL
            // statement.
            return DBHelper.Instance.GetRMList<Model.PDA.CotSalesOrderOriDetail>(ProcessRMType.SqlStore, "pda_pr_get_sales_order_detail", parm);
        }

    }
}
