/*
 * Sends a catering-cloud order request to the KMCY_Pr_get_EnquiryRequest stored procedure and
 * returns every result set it produces as one DataSet. DataCall gets an open connection from
 * CreateDb, maps each field of CYCloudOrderModel onto a typed parameter, runs the call, and
 * disposes the connection when its using block ends. CreateDb is virtual, so a subclass can change
 * how the connection is made while DataCall stays the same.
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
    /// 餐饮云订单（询价请求同步 KMCY_Pr_get_EnquiryRequest）
    /// </summary>
    public class DataCYCloudOrder : IDataCYCloudOrder
    {
        /// <summary>
        /// 打开数据库连接；dbConfig 为 null 时使用缓存的连接字符串
        /// </summary>
        protected virtual IDbSqlOpr CreateDb(string dbConfig)
        {
            IDbSqlOpr io = new DbInstance().CreateMsSqlInstance();
            // Only null falls back to the cached connection string. Any other value, even a blank
            // one, is used as the connection string as given.
            io.ConnectString = dbConfig ?? SystemCacheHelper.Current.ConnectionString;
            // The connection is returned already open, and the caller owns it. Each caller in
            // these classes wraps it in using, so it is closed once the query finishes.
            io.Open();
            return io;
        }

        /// <summary>
        /// CY云订单调用：模型的每个字段按同名参数传给存储过程，字符串去掉首尾空格，未给的日期和金额传 null
        /// </summary>
        public DataSet DataCall(CYCloudOrderModel paramModel, string dbConfig)
        {
            // The return sits inside using, so the DataSet is filled before io is disposed. A
            // DataSet keeps its rows after the connection closes.
            using (var io = CreateDb(dbConfig))
            {
                // String fields go through ?.Trim(), so null stays null and " A01 " is sent as
                // "A01". OperDate, ValidityDate, BeginDate, EndDate and DepositAmt are passed as
                // the model holds them, without trimming. @ItemList is sized 8000, the largest
                // non-MAX varchar length in SQL Server. The trailing 30000 is passed unchanged as
                // SelectSqlByDataSet's last argument.
                return io.SelectSqlByDataSet(SqlStore.KMCY_Pr_get_EnquiryRequest, CommandType.StoredProcedure, new DbPars[]
                {
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@OrderType",Value=paramModel.OrderType?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@OperId",Value=paramModel.OperId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@BranchOperId",Value=paramModel.BranchOperId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@BranchId",Value=paramModel.BranchId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@VoucherId",Value=paramModel.VoucherId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@Id",Value=paramModel.Id?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.DateTime,ParameterName="@OperDate",Value=paramModel.OperDate},
                  new DbPars{SqlDbType=SqlDbType.DateTime,ParameterName="@ValidityDate",Value=paramModel.ValidityDate},
                  new DbPars{SqlDbType=SqlDbType.Char,Size=3,ParameterName="@ApproveFlag",Value=paramModel.ApproveFlag?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@BeginDate",Value=paramModel.BeginDate},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@EndDate",Value=paramModel.EndDate},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=40,ParameterName="@ItemId",Value=paramModel.ItemId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=40,ParameterName="@ItemName",Value=paramModel.ItemName?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=10,ParameterName="@ItemClsId",Value=paramModel.ItemClsId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=8000,ParameterName="@ItemList",Value=paramModel.ItemList?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@Year",Value=paramModel.Year?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=10,ParameterName="@Page",Value=paramModel.Page?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=50,ParameterName="@Pwd",Value=paramModel.Pwd?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.Decimal,Size=20,ParameterName="@DepositAmt",Value=paramModel.DepositAmt},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@DCBranchId",Value=paramModel.DCBranchId?.Trim()},
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@YHTemplateId",Value=paramModel.YHTemplateId?.Trim()}
                }, 30000);
            }
        }
    }
}
