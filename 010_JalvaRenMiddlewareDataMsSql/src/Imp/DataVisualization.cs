/*
 * Runs reporting stored procedures on SQL Server and hands their result sets back as DataSets.
 * Each method opens its own connection inside a using block, so the connection is disposed before
 * the DataSet is returned. The two per-request methods connect through dbConfig or, when it is
 * null, the cached default connection string; the summary method always uses the default.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.CurrencyReport;
using System.Data;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    public class DataVisualization: IDataVisualization
    {

        /// <summary>
        /// 美食数据
        /// </summary>
        /// <returns></returns>
        public DataSet FoodDataCall(CallOfflineScreenDTO req, string dbConfig)
        {
            DataSet reader = null;
            using (var dbSqlExecute = new DbInstance().CreateMsSqlInstance())
            {
                dbSqlExecute.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                dbSqlExecute.Open();
                // The catering procedure takes three parameters: the customer id, the branch list
                // from req.BranchNos (up to 800 characters) and a data type (up to 100
                // characters).
                reader = dbSqlExecute.SelectSqlByDataSet("KM_BI_MData_Statistics_CY", CommandType.StoredProcedure, new DbPars[]
                {
                     new DbPars
                    {
                        SqlDbType=SqlDbType.Int,
                        Size=20,
                        ParameterName="@CustId",
                        Value=req.CustId
                    },
                    new DbPars
                    {
                        SqlDbType=SqlDbType.VarChar,
                        Size=800,
                        ParameterName="@BranchIds",
                        Value=req.BranchNos
                    },
                    new DbPars
                    {
                        SqlDbType=SqlDbType.VarChar,
                        Size=100,
                        ParameterName="@DataType",
                        Value=req.DataType
                    }
                }, 30000);
            }
            // The DataSet stays usable after the connection is disposed because it holds its rows
            // in memory.
            return reader;
        }

        /// <summary>
        /// 零售数据
        /// </summary>
        /// <returns></returns>
        public DataSet RetailDataCall(CallOfflineScreenDTO req, string dbConfig)
        {
            DataSet reader = null;
            using (var dbSqlExecute = new DbInstance().CreateMsSqlInstance())
            {
                dbSqlExecute.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                dbSqlExecute.Open();
                // Unlike the catering call this passes no customer id, and the same req.BranchNos
                // string goes under the name @BranchNo.
                reader = dbSqlExecute.SelectSqlByDataSet("KM_BI_MData_Statistics_Ls", CommandType.StoredProcedure, new DbPars[]
                {
                    new DbPars
                    {
                        SqlDbType=SqlDbType.VarChar,
                        Size=800,
                        ParameterName="@BranchNo",
                        Value=req.BranchNos
                    },
                    new DbPars
                    {
                        SqlDbType=SqlDbType.VarChar,
                        Size=100,
                        ParameterName="@DataType",
                        Value=req.DataType
                    }
                }, 30000);
            }
            return reader;
        }

        /// <summary>
        /// 获取零售汇总数据
        /// </summary>
        /// <returns></returns>
        public DataSet RetailDataSummary()
        {
            DataSet reader = null;
            using (var dbSqlExecute = new DbInstance().CreateMsSqlInstance())
            {
                dbSqlExecute.ConnectString = SystemCacheHelper.Current.ConnectionString;
                dbSqlExecute.Open();
                // This is called with an empty parameter array and a timeout value of 300000, ten
                // times the 30000 used by the two per-request calls.
                reader = dbSqlExecute.SelectSqlByDataSet("KM_BI_MData_Statistics_set_Ls", CommandType.StoredProcedure, new DbPars[]
                {
                   
                }, 300000);
            }
            return reader;
        }
    }
}
