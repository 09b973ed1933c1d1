/*
 * Runs an ERP scan-code login through the kmmicro_Pr_set_LoginInStr stored procedure and returns
 * every result set as a DataSet. DataCall opens a connection via the virtual CreateDb, binds the
 * ScanEntryModel fields as typed parameters, and disposes the connection after the DataSet is
 * filled.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.Erp;
using System.Data;
using static JalvaRen.Middleware.Data.MsSql.Imp.SqlScript;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// ERP 扫码登录（kmmicro_Pr_set_LoginInStr）
    /// </summary>
    public class DataErp : IDataErp
    {
        /// <summary>
        /// 打开数据库连接；dbConfig 为 null 时使用缓存的连接字符串
        /// </summary>
        protected virtual IDbSqlOpr CreateDb(string dbConfig)
        {
            IDbSqlOpr io = new DbInstance().CreateMsSqlInstance();
            // Passing null selects the cached connection string. Any other dbConfig is used
            // directly as the connection string.
            io.ConnectString = dbConfig ?? SystemCacheHelper.Current.ConnectionString;
            io.Open();
            return io;
        }

        /// <summary>
        /// 扫码登录：模型的每个字段按同名参数传给存储过程，返回全部结果集
        /// </summary>
        public DataSet DataCall(ScanEntryModel paramModel, string dbConfig)
        {
            using (var io = CreateDb(dbConfig))
            {
                // Text fields are trimmed with ?.Trim(), so null stays null. Password is sent
                // exactly as given, without trimming. CustId is bound as an Int straight from the
                // model. The final 30000 is passed unchanged to SelectSqlByDataSet.
                return io.SelectSqlByDataSet(SqlStore.kmmicro_Pr_set_LoginInStr, CommandType.StoredProcedure, new DbPars[]
                {
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=50,ParameterName="@ObjType",Value=paramModel.ObjType?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.Int,ParameterName="@CustId",Value=paramModel.CustId},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@BranchNo",Value=paramModel.BranchNo?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=50,ParameterName="@AccountName",Value=paramModel.AccountName?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=50,ParameterName="@Password",Value=paramModel.Password},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@WxPhoto",Value=paramModel.WxPhoto?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=100,ParameterName="@OpenId",Value=paramModel.OpenId?.Trim()}
                }, 30000);
            }
        }
    }
}
