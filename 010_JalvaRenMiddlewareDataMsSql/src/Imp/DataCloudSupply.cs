/*
 * Reads and clears data for the cloud-supply queue in the local database. Two paged lookups share
 * their parameters through PagePars. OrderUpload fetches one supply order's data,
 * GetDealOrderModelList reads the pending orders, and DelDealOrderModelList removes an order by id
 * once it has been handled. Each method opens its own connection with the cached connection string
 * and disposes it before returning. Result-set conversion is driven by the types array the caller
 * supplies.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.CloudSupply;
using System;
using System.Collections.Generic;
using System.Data;
using static JalvaRen.Middleware.Data.MsSql.Imp.SqlScript;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 云供应（本地库的供应商、门店与供应单据队列）
    /// </summary>
    public class DataCloudSupply : IDataCloudSupply
    {
        /// <summary>
        /// 打开数据库连接（缓存的连接字符串）
        /// </summary>
        protected virtual IDbSqlOpr CreateDb()
        {
            IDbSqlOpr io = new DbInstance().CreateMsSqlInstance();
            // Unlike the order classes, no per-call connection string is accepted here, so every
            // method uses the cached database.
            io.ConnectString = SystemCacheHelper.Current.ConnectionString;
            io.Open();
            return io;
        }

        /// <summary>
        /// 分页查询的参数：关键字、每页大小、当前页，总数由输出参数 @Total 返回
        /// </summary>
        private static DbPars[] PagePars(string key, int size, int page)
        {
            // A fresh array is built on each call because the @Total output parameter is filled by
            // the query. A null key becomes an empty string, so the procedure never receives NULL
            // for @Key.
            return new DbPars[]
            {
                new DbPars { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@Key", Value = key ?? "" },
                new DbPars { SqlDbType = SqlDbType.Int, ParameterName = "@Size", Value = size },
                new DbPars { SqlDbType = SqlDbType.Int, ParameterName = "@Page", Value = page },
                new DbPars { SqlDbType = SqlDbType.Int, ParameterName = "@Total", Direction = ParameterDirection.Output }
            };
        }

        public object[] SelectSupInfoData(string key, int size, int page, Type[] types, ref object[] outputs)
        {
            using (var io = CreateDb())
            {
                return io.SelectSqlStore(SqlStore.KmSupply_Pr_Get_Supinfo, PagePars(key, size, page), types, SystemCacheHelper.Current.DataUploadSqlTimeOut, ref outputs);
            }
        }

        /// <summary>
        /// Same paging contract as SelectSupInfoData, but it calls the Kmsupply_Pr_Get_Operinfo
        /// procedure.
        /// </summary>
        public object[] SelectOperInfoData(string key, int size, int page, Type[] types, ref object[] outputs)
        {
            using (var io = CreateDb())
            {
                return io.SelectSqlStore(SqlStore.Kmsupply_Pr_Get_Operinfo, PagePars(key, size, page), types, SystemCacheHelper.Current.DataUploadSqlTimeOut, ref outputs);
            }
        }

        /// <summary>
        /// 供应单据的上传数据（kmmicro_pr_get_supplyorder），结果集按 types 转换
        /// </summary>
        public object[] OrderUpload(string type, int custId, string orderId, Type[] types, ref object[] outputs)
        {
            using (var io = CreateDb())
            {
                return io.SelectSqlStore(SqlStore.Kmmicro_pr_get_supplyorder, new DbPars[]
                {
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 10, ParameterName = "@Type", Value = type },
                    new DbPars { SqlDbType = SqlDbType.Int, ParameterName = "@CustId", Value = custId },
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@OrderId", Value = orderId }
                }, types, SystemCacheHelper.Current.DataUploadSqlTimeOut, ref outputs);
            }
        }

        /// <summary>
        /// 待报送的供应单据（kmmicro_pr_sync_order）
        /// </summary>
        public List<DealOrderModel> GetDealOrderModelList()
        {
            using (var io = CreateDb())
            {
                // The procedure takes no parameters, so an empty array is passed. Rows are mapped
                // onto DealOrderModel.
                return io.SelectSqlStore<DealOrderModel>(SqlStore.Kmmicro_Pr_Sync_Order, SystemCacheHelper.Current.DataUploadSqlTimeOut, new DbPars[] { });
            }
        }

        /// <summary>
        /// 报送后删除该单据（kmmicro_pr_set_supplyorder）
        /// </summary>
        public bool DelDealOrderModelList(long id)
        {
            // result is declared outside using so it can be tested after the connection is
            // disposed.
            int result = 0;
            using (var io = CreateDb())
            {
                result = io.ExecuteSqlStore(SqlStore.Kmmicro_pr_set_supplyorder, new DbPars[]
                {
                    new DbPars { SqlDbType = SqlDbType.BigInt, ParameterName = "@Id", Value = id }
                });
            }
            // Returns true only when ExecuteSqlStore reports a value above zero. A result of 0 or
            // a negative value gives false.
            return result > 0;
        }
    }
}
