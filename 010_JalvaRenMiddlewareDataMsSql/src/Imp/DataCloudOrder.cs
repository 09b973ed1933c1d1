/*
 * Sends a cloud order request to the kmmicro_Pr_get_EnquiryRequest stored procedure and returns
 * all of its result sets as a DataSet. It follows the same open, call and dispose pattern as the
 * catering variant. It uses a smaller parameter set built from CloudOrderModel, including Remark,
 * ArrivalTime and DeliveryBranchId.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.Boss;
using System.Data;
using static JalvaRen.Middleware.Data.MsSql.Imp.SqlScript;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 云订单（询价请求同步 kmmicro_Pr_get_EnquiryRequest）
    /// </summary>
    public class DataCloudOrder : IDataCloudOrder
    {
        /// <summary>
        /// 打开数据库连接；dbConfig 为 null 时使用缓存的连接字符串
        /// </summary>
        protected virtual IDbSqlOpr CreateDb(string dbConfig)
        {
            IDbSqlOpr io = new DbInstance().CreateMsSqlInstance();
            // A null dbConfig uses the cached connection string. Any non-null value replaces it,
            // so one call can target a different database.
            io.ConnectString = dbConfig ?? SystemCacheHelper.Current.ConnectionString;
            io.Open();
            return io;
        }

        /// <summary>
        /// 云订单调用：模型的每个字段按同名参数传给存储过程，字符串去掉首尾空格
        /// </summary>
        public DataSet DataCall(CloudOrderModel paramModel, string dbConfig)
        {
            // Disposal happens after SelectSqlByDataSet has returned the filled DataSet, so the
            // result stays usable once the connection is closed.
            using (var io = CreateDb(dbConfig))
            {
                // Every value here is a string passed through ?.Trim(), so a null field is sent as
                // null and surrounding spaces are dropped. @Remark allows up to 1000 characters
                // and @ItemList up to 8000.
                return io.SelectSqlByDataSet(SqlStore.kmmicro_Pr_get_EnquiryRequest, CommandType.StoredProcedure, new DbPars[]
                {
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@OrderType",Value=paramModel.OrderType?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@OperId",Value=paramModel.OperId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@Year",Value=paramModel.Year?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=10,ParameterName="@Page",Value=paramModel.Page?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=40,ParameterName="@ItemId",Value=paramModel.ItemId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=10,ParameterName="@ItemClsId",Value=paramModel.ItemClsId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=8000,ParameterName="@ItemList",Value=paramModel.ItemList?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@Id",Value=paramModel.Id?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@VoucherId",Value=paramModel.VoucherId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=50,ParameterName="@Pwd",Value=paramModel.Pwd?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=1000,ParameterName="@Remark",Value=paramModel.Remark?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@ArrivalTime",Value=paramModel.ArrivalTime?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@DeliveryBranchId",Value=paramModel.DeliveryBranchId?.Trim()}
                }, 30000);
            }
        }
    }
}
