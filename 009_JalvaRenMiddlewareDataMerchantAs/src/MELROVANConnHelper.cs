/*
 * Looks up a customer's database connection string in the default database. Create stores the
 * customer id; GetConnectStr selects ServerLinkStr from CustomerDB where BossCustId matches it.
 * The result has the "Provider=SQLOLEDB.1;" text removed. A failed query throws with the query's
 * message.
 */
using System;
using System.Data;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant
{
    /// <summary>
    /// 获取 从data数据库获取 连接字符串
    /// </summary>
    public class MELROVANConnHelper
    {
        public string CustId { get; set; }



        /// <summary>
        /// 创建实例
        /// </summary>
        /// <returns></returns>
        public static MELROVANConnHelper Create(string CustId)
        {
            return new MELROVANConnHelper()
            {
                CustId = CustId
            };
        }
        /// <summary>
        /// 查询制定账套的连接字符串
        /// </summary>
        /// <returns></returns>
        public string GetConnectStr()
        {
            // A null CustId is queried as "".
            DbPars[] pars = new DbPars[] {
                new DbPars{SqlDbType= System.Data.SqlDbType.VarChar,Size=500,ParameterName="@BossCustId",Value=CustId ?? ""}
            };
            ReturnModel<string>  returnModel = AbsHelper.CreateDefaultDBHelper().Query(ProcessRMType.SQL, "select ServerLinkStr from CustomerDB where BossCustId= @BossCustId ", pars);
            if (returnModel.Success)
            {
                // Example: "Provider=SQLOLEDB.1;Data Source=x;..." becomes "Data Source=x;...".
                return returnModel.Data.Replace("Provider=SQLOLEDB.1;", "");
            }
            else { throw new Exception(returnModel.Message); }
        }
    }
}
