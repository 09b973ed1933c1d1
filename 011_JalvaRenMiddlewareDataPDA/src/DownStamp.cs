/*
 * Reads download stamp rows for a table number through two stored procedures. GetDownStamp turns a
 * single row from pda_pr_get_down_stamp into a success result carrying that row's row_version, or
 * into a no-data result. GetDownStampsList returns the rows of pda_pr_get_down_stamps unchanged.
 */
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Dynamic;
using System.Data.SqlClient;

using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;

using System.Reflection;
  

namespace  JalvaRen.Middleware.Data.PDA
{
    public  class DownStamp
    {
        /// <summary>
        /// Only an exact count of one row counts as success. Zero rows, or two or more, both go to
        /// the no-data branch, so a table number that matches two rows reports no data.
        /// </summary>
        public  ReturnModel<string>  GetDownStamp(string table_No)
        {
            // Data starts as "", so the result always holds a string even before either branch
            // fills it.
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };

            DbPars[] param = new DbPars[]{  new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@table_No", Value =string.IsNullOrWhiteSpace(table_No) ? "" :table_No } };
            var models = DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.DownStamp>(ProcessRMType.SqlStore, "pda_pr_get_down_stamp", param, DbModelType.SqlServer);

           if ( models != null && models.Data.Count == 1)
           {  

                // The chained calls fill the success result: row_version of the single row goes to
                // the second call, and the class and method names go to the fourth.
                result
                    .SuccessResult1()
                    .SuccessResult2(models.Data.First().row_version)
                    .SuccessResult3("成功")
                    .SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                    .SuccessResult5(""); ;
            

           }
           else
            {
                //未查询到数据

                result = result
                    .CommonResult1(ReturnEnum.emNodata)
                    .CommonResult2("-1")
                    .CommonResult3("返回记录为空")
                    .CommonResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                    .CommonResult5("");;

            }

            return result;

        }
        
        /// <summary>
        /// Unlike GetDownStamp, this method applies no row-count check and passes DBHelper's list
        /// result through as it is.
        /// </summary>
        public  ReturnModel<List<DownStampsResponse>>  GetDownStampsList(string table_No)
        {
            DbPars[] param = new DbPars[]{  new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@table_No", Value =string.IsNullOrWhiteSpace(table_No) ? "" :table_No } };
            return DBHelper.Instance.GetRMList<DownStampsResponse>(ProcessRMType.SqlStore, "pda_pr_get_down_stamps", param, DbModelType.SqlServer);

        }
    }
}
