/*
 * Reads message rows and deletes single rows by Id through two stored procedures on the cached
 * default connection. GetMsgtotempList calls weixin_pr_get_msg with no parameters, and
 * DelMsgtotemp calls weixin_pr_del_msg with a decimal Id.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.Erp;
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;


namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    public class DataSendMessage : IDataSendMessage
    {
        public List<Msgtotemp> GetMsgtotempList()
        {
            List<Msgtotemp> result = null;
            using (var io = new DbInstance().CreateMsSqlInstance())
            {
                io.ConnectString = SystemCacheHelper.Current.ConnectionString;
                io.Open();

                result = io.SelectSqlStore<Msgtotemp>(SqlScript.SqlStore.weixin_pr_get_msg, new DbPars[] { });
            }
            return result;
        }

        public bool DelMsgtotemp(decimal Id)
        {
            int result = 0;
            using (var io = new DbInstance().CreateMsSqlInstance())
            {
                io.ConnectString = SystemCacheHelper.Current.ConnectionString;
                io.Open();

                result = io.ExecuteSqlStore(SqlScript.SqlStore.weixin_pr_del_msg, new DbPars[] {
                        new DbPars { SqlDbType=System.Data.SqlDbType.Decimal, ParameterName="@Id", Value=Id}
                });
            }
            // Any positive count returned by ExecuteSqlStore yields true; zero or a negative value
            // yields false.
            return result > 0;
        }
    }
}
