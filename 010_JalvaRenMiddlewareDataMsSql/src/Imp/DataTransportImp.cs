/*
 * Runs the reporting and sync stored procedures on MS SQL Server through a wrapper from
 * DbInstance().CreateMsSqlInstance(). Every method follows the same steps: it creates the wrapper
 * in a using block, sets its connection string, opens it and makes one stored-procedure call, and
 * the using block then disposes the wrapper before the result is returned. The two upload methods
 * return an object array and hand the caller's outputs array by reference to SelectSqlStore. The
 * report methods return a DataSet, and the demo-data methods return nothing. Report and demo
 * methods take a dbConfig connection string that replaces the cached one whenever it is not null.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.Boss;
using static JalvaRen.Middleware.Data.MsSql.Imp.SqlScript;
using System.Data;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// Keeps no state of its own between calls, so each method builds, opens and disposes its own
    /// connection wrapper.
    /// </summary>
    public class DataTransportImp : IDataTransport
    {
        /// <summary>
        /// Builds seven parameters from dataUploadModel and runs kmbossreport_pr_sync_data with the
        /// cached DataUploadSqlTimeOut; types is passed through unchanged to SelectSqlStore, and
        /// whatever that call returns is returned as is.
        /// </summary>
        public object[] DataUpload(DataUploadModel dataUploadModel, System.Type[] types, ref object[] outputs)
        {
            // Stays null only if SelectSqlStore itself returns null; an exception from the call
            // propagates after the using block has disposed the wrapper.
            object[] objs = null;
            using (var dbscript = new DbInstance().CreateMsSqlInstance())
            {
                // The upload methods take no dbConfig, so they always connect with the connection
                // string cached in SystemCacheHelper.Current.
                dbscript.ConnectString = SystemCacheHelper.Current.ConnectionString;
                dbscript.Open();
                // @LastTimeStamp is the only parameter here marked as output and it gets no Value;
                // because outputs is passed by ref, SelectSqlStore can fill or replace the
                // caller's array.
                objs = dbscript.SelectSqlStore(SqlStore.kmbossreport_pr_sync_data, new[]{new DbPars()
                        {
                            // Type travels as VarChar(30), Custid and Size as Int, and the
                            // timestamp and time-range strings as VarChar(100).
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size = 30,
                            ParameterName = "@Type",
                            Value = dataUploadModel.Type
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.Int,
                            ParameterName = "@Custid",
                            Value = dataUploadModel.Custid
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.Int,
                            ParameterName = "@Size",
                            Value = dataUploadModel.Size
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size=100,
                            ParameterName = "@TimeStamp",
                            Value = dataUploadModel.TimeStamp
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size=100,
                            ParameterName = "@LastTimeStamp",
                            Direction = ParameterDirection.Output
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size=100,
                            ParameterName = "@TimeBegin",
                            Value = dataUploadModel.TimeBegin
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size=100,
                            ParameterName = "@TimeEnd",
                            Value = dataUploadModel.TimeEnd
                        }}, types, SystemCacheHelper.Current.DataUploadSqlTimeOut, ref outputs);
            }
            return objs;
        }


        /// <summary>
        /// Runs the same procedure with the same timeout as DataUpload, but the model also carries
        /// a branch number that is sent as an extra parameter.
        /// </summary>
        public object[] HQDataUpload(HQDataUploadModel dataUploadModel, System.Type[] types, ref object[] outputs)
        {

            object[] objs = null;
            using (var dbscript = new DbInstance().CreateMsSqlInstance())
            {
                dbscript.ConnectString = SystemCacheHelper.Current.ConnectionString;
                dbscript.Open();
                objs = dbscript.SelectSqlStore(SqlStore.kmbossreport_pr_sync_data, new[]{new DbPars()
                        {
                            // @branchNo, VarChar(10), is placed between @Custid and @Size; the
                            // other seven parameters have the same types, sizes and directions as
                            // in DataUpload.
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size = 30,
                            ParameterName = "@Type",
                            Value = dataUploadModel.Type
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.Int,
                            ParameterName = "@Custid",
                            Value = dataUploadModel.CustId
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size=10,
                            ParameterName = "@branchNo",
                            Value = dataUploadModel.BranchNo
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.Int,
                            ParameterName = "@Size",
                            Value = dataUploadModel.Size
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size=100,
                            ParameterName = "@TimeStamp",
                            Value = dataUploadModel.TimeStamp
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size=100,
                            ParameterName = "@LastTimeStamp",
                            Direction = ParameterDirection.Output
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size=100,
                            ParameterName = "@TimeBegin",
                            Value = dataUploadModel.TimeBegin
                        },new DbPars()
                        {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size=100,
                            ParameterName = "@TimeEnd",
                            Value = dataUploadModel.TimeEnd
                        }}, types, SystemCacheHelper.Current.DataUploadSqlTimeOut, ref outputs);
            }
            return objs;
        }

        #region  门店分析报表

        /// <summary>
        /// 调用存储过程
        /// </summary>
        /// <param name="ysProduceParamModel"></param>
        /// <returns></returns>
        public DataSet DataCall(YsProduceParamModel ysProduceParamModel,string dbConfig)
        {
            // The DataSet is returned after the wrapper is disposed, so callers get whatever
            // SelectSqlByDataSet already filled.
            DataSet ds = null;
            using (var dbscript = new DbInstance().CreateMsSqlInstance())
            {
                // A null dbConfig falls back to the cached connection string; for example,
                // DataCall(model, null) connects with SystemCacheHelper.Current.ConnectionString.
                dbscript.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                dbscript.Open();
                // All six filters are sent as VarChar strings, including the dates, and the final
                // argument of 30 is the timeout handed to SelectSqlByDataSet.
                ds = dbscript.SelectSqlByDataSet(SqlStore.pr_jalvaren_boss_retail, CommandType.StoredProcedure, new DbPars[]{
                    new DbPars()
                    {
                            // @BranchNo is declared with size 8000, while the dates allow 20
                            // characters, @ItemNo 100, and @ItemclsNo and @DataType 50 each.
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  8000,
                            ParameterName = "@BranchNo",
                            Value = ysProduceParamModel.BranchNo
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  20,
                            ParameterName = "@StartDate",
                            Value =ysProduceParamModel.StartDate
                        
                    } , 
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  20,
                            ParameterName = "@EndDate",
                            Value = ysProduceParamModel.EndDate
                        
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  100,
                            ParameterName = "@ItemNo",
                            Value = ysProduceParamModel.ItemNo
                        
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size = 50,
                            ParameterName = "@ItemclsNo",
                            Value = ysProduceParamModel.ItemclsNo
                        
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size = 50,
                            ParameterName = "@DataType",
                            Value = ysProduceParamModel.DataType
                        
                    } 
                },30);
            }
            return ds;
        }


        /// <summary>
        /// 优化后的新方法调用存储过程
        /// </summary>
        /// <param name="ysProduceParamModel"></param>
        /// <returns></returns>
        public DataSet NewDataCall(YsProduceParamModel ysProduceParamModel, string dbConfig)
        {
            DataSet ds = null;
            using (var dbscript = new DbInstance().CreateMsSqlInstance())
            {
                dbscript.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                dbscript.Open();
                // Same as DataCall except for the procedure, pr_jalvaren_boss_retail_app;
                // parameter names, types, sizes and the timeout of 30 are unchanged.
                ds = dbscript.SelectSqlByDataSet(SqlStore.pr_jalvaren_boss_retail_app, CommandType.StoredProcedure, new DbPars[]{
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  8000,
                            ParameterName = "@BranchNo",
                            Value = ysProduceParamModel.BranchNo
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  20,
                            ParameterName = "@StartDate",
                            Value =ysProduceParamModel.StartDate
                        
                    } , 
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  20,
                            ParameterName = "@EndDate",
                            Value = ysProduceParamModel.EndDate
                        
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  100,
                            ParameterName = "@ItemNo",
                            Value = ysProduceParamModel.ItemNo
                        
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size = 50,
                            ParameterName = "@ItemclsNo",
                            Value = ysProduceParamModel.ItemclsNo
                        
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size = 50,
                            ParameterName = "@DataType",
                            Value = ysProduceParamModel.DataType
                        
                    } 
                    
                },30);
            }
            return ds;
        }

        /// <summary>
        /// 执行平台的数据调用存储
        /// </summary>
        /// <param name="proName"></param>
        /// <param name="dbPars"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet NewDataCall16(string proName, DbPars[]dbPars, string dbConfig)
        {
            DataSet ds = null;
            using (var dbscript = new DbInstance().CreateMsSqlInstance())
            {
                dbscript.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                dbscript.Open();
                // The caller supplies both the procedure name and the whole parameter array, which
                // are passed on unchanged; only the connection choice and the timeout of 30 are
                // fixed here.
                ds = dbscript.SelectSqlByDataSet(proName, CommandType.StoredProcedure, dbPars, 30);
            }
            return ds;
        }

        /// <summary>
        /// 调用存储过程-分页
        /// </summary>
        /// <param name="ysProduceParamModel"></param>
        /// <returns></returns>
        public DataSet DataCallPage(YsProduceParamModel ysProduceParamModel, string dbConfig)
        {
            DataSet ds = null;
            using (var dbscript = new DbInstance().CreateMsSqlInstance())
            {
                dbscript.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                dbscript.Open();
                // Runs the same procedure as DataCall with the same six parameters plus @Page,
                // which carries PageIndex as VarChar(10), and passes a timeout argument of 30000
                // instead of 30.
                ds = dbscript.SelectSqlByDataSet(SqlStore.pr_jalvaren_boss_retail, CommandType.StoredProcedure, new DbPars[]{
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  8000,
                            ParameterName = "@BranchNo",
                            Value = ysProduceParamModel.BranchNo
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  20,
                            ParameterName = "@StartDate",
                            Value =ysProduceParamModel.StartDate
                        
                    } , 
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  20,
                            ParameterName = "@EndDate",
                            Value = ysProduceParamModel.EndDate
                        
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size =  100,
                            ParameterName = "@ItemNo",
                            Value = ysProduceParamModel.ItemNo
                        
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size = 50,
                            ParameterName = "@ItemclsNo",
                            Value = ysProduceParamModel.ItemclsNo
                        
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size = 50,
                            ParameterName = "@DataType",
                            Value = ysProduceParamModel.DataType
                        
                    } ,
                    new DbPars()
                    {
                            SqlDbType = System.Data.SqlDbType.VarChar,
                            Size = 10,
                            ParameterName = "@Page",
                            Value = ysProduceParamModel.PageIndex
                        
                    } 
                },30000);
            }
            return ds;
        }


        /// <summary>
        /// 执行生成演示数据
        /// </summary>
        /// <param name="dbConfig"></param>
        public void YS_DemoData(string dbConfig)
        {
            using (var dbscript = new DbInstance().CreateMsSqlInstance())
            {
                dbscript.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                dbscript.Open();
                // Executes kmboss_pr_count_all_data with no parameters and a timeout argument of
                // 300000; nothing is read back from the call.
                dbscript.ExecuteSqlStore(SqlStore.kmboss_pr_count_all_data,300000);     
            }
        }


        /// <summary>
        /// Runs the same procedure with the same timeout and the same connection-string rule as
        /// YS_DemoData.
        /// </summary>
        public void YS_NewDemoData(string dbConfig)
        {
            using (var dbscript = new DbInstance().CreateMsSqlInstance())
            {
                dbscript.ConnectString = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                dbscript.Open();
                dbscript.ExecuteSqlStore(SqlStore.kmboss_pr_count_all_data, 300000);
            }
        }


        #endregion  门店分析报表

    }
}
