/*
 * Calls two member-related stored procedures and returns their rows as VipInfo lists, with output
 * parameter values passed back through a ref array. Both methods always use the cached default
 * connection string and the cached DataUploadSqlTimeOut setting. Each opens and disposes its own
 * connection.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Model.Data.SelfService;
using JalvaRen.Middleware.Common.Imp.Sys;


namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    public class DataSelfService : IDataSelfService
    {
        public List<VipInfo> InsertVipInfoData(string vipType, string moblie, string value,ref object[] outputs)
        {
            List<VipInfo> result = null;
            using (var io = new DbInstance().CreateMsSqlInstance())
            {
                io.ConnectString = SystemCacheHelper.Current.ConnectionString;
                io.Open();

                // The procedure name comes from SqlStore.KmSupply_Pr_Get_Supinfo. In this overload
                // the timeout comes before the parameter array, the reverse of the order used by
                // the SelectSqlStore call in DataRetailBossImp.
                result = io.SelectSqlStore<VipInfo>(SqlScript.SqlStore.KmSupply_Pr_Get_Supinfo,
                    SystemCacheHelper.Current.DataUploadSqlTimeOut,
                    new DbPars[] {
                            new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, ParameterName="@vip_type", Value=vipType},
                            new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, ParameterName="@Moblie", Value=moblie},
                            new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, ParameterName="@Value", Value=value},
                            new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, Direction=System.Data.ParameterDirection.Output, Size=255,ParameterName="@retValue", Value=""},
                            new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, Direction=System.Data.ParameterDirection.Output, Size=255,ParameterName="@ret", Value=""},
                            new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, Direction=System.Data.ParameterDirection.Output, Size=255, ParameterName="@msg", Value="" }
                    }, ref outputs);
            }
            return result;
        }

        public List<VipInfo> GetVipInfoData(string vip_no, ref object[] outputs)
        {
            List<VipInfo> result = null;
            using (var io = new DbInstance().CreateMsSqlInstance())
            {
                io.ConnectString = SystemCacheHelper.Current.ConnectionString;
                io.Open();

                // Here the procedure name is a string literal rather than a SqlStore constant.
                result = io.SelectSqlStore<VipInfo>("ss_pr_get_vip_detail",
                    SystemCacheHelper.Current.DataUploadSqlTimeOut,
                    new DbPars[] {
                            new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, ParameterName="@vip_no", Value=  string.IsNullOrWhiteSpace(vip_no)? "":vip_no},                            
                            new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, Direction=System.Data.ParameterDirection.Output, Size=255,ParameterName="@ret", Value=""},
                            new DbPars { SqlDbType=System.Data.SqlDbType.VarChar, Direction=System.Data.ParameterDirection.Output, Size=255, ParameterName="@msg", Value="" }
                    }, ref outputs);
            }
            return result;
        }
    }
}
