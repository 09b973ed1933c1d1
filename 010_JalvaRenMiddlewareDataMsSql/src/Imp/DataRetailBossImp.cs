/*
 * Runs one synchronisation stored procedure for a data upload and returns its result as an object
 * array. DataUpload opens a connection and passes the upload model's type, customer id, size and
 * timestamp. It hands the caller's types array to SelectSqlStore, and outputs is passed on by
 * reference so that output parameter values can come back to the caller.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.RetailBoss;
using static JalvaRen.Middleware.Data.MsSql.Imp.SqlScript;
using System;
using System.Data.SqlClient;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    public class DataRetailBossImp : IDataRetailBoss
    {
        /// <summary>
        /// 同步数据
        /// </summary>
        /// <param name="dataUploadModel">上传对象</param>
        /// <param name="dbConfig">数据库参数</param>
        /// <param name="types">类型对象数组</param>
        /// <param name="outputs">返回型对象数组</param>
        /// <returns>超市系统的数据(反射成对象后的数组),分页的记录数</returns>
        public object[] DataUpload(DataUploadModel dataUploadModel, Type[] types, string dbConfig, ref object[] outputs)
        {
            //返回值
            object[] result = null;
            using (var io = new DbInstance().CreateMsSqlInstance())
            {
                // Both null and empty dbConfig fall back to the cached default connection string;
                // any other value is used as given.
                io.ConnectString = string.IsNullOrEmpty(dbConfig) ? SystemCacheHelper.Current.ConnectionString : dbConfig;

                io.Open();

                //执行客户端sql并返回
                result = io.SelectSqlStore(SqlStore.kmbossreport_pr_sync_data,
                    new DbPars[] {
                new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, Size=30,ParameterName="@Type", Value=dataUploadModel.Type},
                new DbPars { SqlDbType=System.Data.SqlDbType.Int, ParameterName="@Custid", Value=dataUploadModel.Custid},
                new DbPars { SqlDbType=System.Data.SqlDbType.Int, ParameterName="@Size", Value=dataUploadModel.Size},
                new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, Size=100, ParameterName="@TimeStamp",Value=dataUploadModel.TimeStamp},
                new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, Size=100, ParameterName="@LastTimeStamp",Direction=System.Data.ParameterDirection.Output}
                    },
                    types,
                    SystemCacheHelper.Current.DataUploadSqlTimeOut,
                    ref outputs);
            }
            return result;
        }
    }
}
