/*
 * Sends one request model to a single stored procedure, SqlStore.JalvaRen_Pr_Store_Business, and
 * hands back whatever DataSet it returns. DataCall opens a SQL Server connection to the supplied
 * connection string or, failing that, the cached default. It builds thirty-one typed parameters
 * from the model's properties and runs the procedure through SelectSqlByDataSet. Every call goes
 * to the same procedure and only the parameter values differ. Each call opens and disposes its own
 * connection, so nothing is shared between calls.
 */
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.Boss;
using System;
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Model;
using System.Data;
using JalvaRen.Middleware.Common.Imp.Sys;
using static JalvaRen.Middleware.Data.MsSql.Imp.SqlScript;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// Implements IDataMPCloudOrder and declares no fields, so nothing carries over from one call
    /// to the next.
    /// </summary>
    public class DataMPCloudOrder : IDataMPCloudOrder
    {
        /// <summary>
        /// 商保云项目工作台接口
        /// </summary>
        /// <param name="paramModel"></param>
        /// <param name="dbConfig"></param>
        /// <returns></returns>
        public DataSet DataCall(MPCloudOrderModel paramModel, string dbConfig)
        {
            // Stays null until SelectSqlByDataSet returns; nothing here catches exceptions, so a
            // failed Open or query leaves the method through the exception instead of returning
            // null.
            DataSet resultDs = null;
            using (var io = new DbInstance().CreateMsSqlInstance())
            {

                // Only a null dbConfig falls back to the cached default connection string; an
                // empty string is not null and is assigned as given, unlike DataRetailBossImp,
                // which also treats an empty value as missing.
                io.ConnectString = dbConfig ?? SystemCacheHelper.Current.ConnectionString;
                io.Open();


                // Each string property follows the same pattern: null is passed through unchanged
                // and anything else is trimmed, so " 0012 " is sent as "0012". BeginDate and
                // EndDate are declared VarChar but are passed without trimming, and the DateTime,
                // Decimal and Int values are passed as they are. Size gives each parameter's
                // declared length, for example 8000 for ItemList and FunctionIdList and 3 for the
                // Char flags ApproveFlag and SaveFlag. The trailing 30000 is passed as the final
                // argument of SelectSqlByDataSet.
                resultDs = io.SelectSqlByDataSet(SqlStore.JalvaRen_Pr_Store_Business, CommandType.StoredProcedure, new DbPars[]
                { 
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@PageName",Value=paramModel.PageName==null?paramModel.PageName:paramModel.PageName.Trim()},   
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@SheetType",Value=paramModel.SheetType==null?paramModel.SheetType:paramModel.SheetType.Trim()},    
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=80,ParameterName="@GetType",Value=paramModel.GetType==null?paramModel.GetType:paramModel.GetType.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@OperId",Value=paramModel.OperId==null?paramModel.OperId:paramModel.OperId.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@BranchOperId",Value=paramModel.BranchOperId==null?paramModel.BranchOperId:paramModel.BranchOperId.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@BranchId",Value=paramModel.BranchId==null?paramModel.BranchId:paramModel.BranchId.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@ShelfId",Value=paramModel.ShelfId==null?paramModel.ShelfId:paramModel.ShelfId.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@VoucherId",Value=paramModel.VoucherId==null?paramModel.VoucherId:paramModel.VoucherId.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@Id",Value=paramModel.Id==null?paramModel.Id:paramModel.Id.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.DateTime,ParameterName="@OperDate",Value=paramModel.OperDate},  
                  new DbPars{SqlDbType=SqlDbType.DateTime,ParameterName="@ValidityDate",Value=paramModel.ValidityDate},  
                  new DbPars{SqlDbType=SqlDbType.Char,Size=3,ParameterName="@ApproveFlag",Value=paramModel.ApproveFlag==null?paramModel.ApproveFlag:paramModel.ApproveFlag.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@BeginDate",Value=paramModel.BeginDate},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@EndDate",Value=paramModel.EndDate},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=40,ParameterName="@ItemId",Value=paramModel.ItemId==null?paramModel.ItemId:paramModel.ItemId.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=40,ParameterName="@ItemName",Value=paramModel.ItemName==null?paramModel.ItemName:paramModel.ItemName.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=10,ParameterName="@ItemClsId",Value=paramModel.ItemClsId==null?paramModel.ItemClsId:paramModel.ItemClsId.Trim()}, 
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=8000,ParameterName="@ItemList",Value=paramModel.ItemList==null?paramModel.ItemList:paramModel.ItemList.Trim()},    
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=1000,ParameterName="@SearchText",Value=paramModel.SearchText==null?paramModel.SearchText:paramModel.SearchText.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=20,ParameterName="@Year",Value=paramModel.Year==null?paramModel.Year:paramModel.Year.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=10,ParameterName="@Page",Value=paramModel.Page==null?paramModel.Page:paramModel.Page.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=50,ParameterName="@Pwd",Value=paramModel.Pwd==null?paramModel.Pwd:paramModel.Pwd.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.Decimal,Size=20,ParameterName="@DepositAmt",Value=paramModel.DepositAmt},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@DCBranchId",Value=paramModel.DCBranchId==null?paramModel.DCBranchId:paramModel.DCBranchId.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@YHTemplateId",Value=paramModel.YHTemplateId==null?paramModel.YHTemplateId:paramModel.YHTemplateId.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@SupplierId",Value=paramModel.SupplierId==null?paramModel.SupplierId:paramModel.SupplierId.Trim()}, 
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=30,ParameterName="@PQTemplateId",Value=paramModel.PQTemplateId==null?paramModel.PQTemplateId:paramModel.PQTemplateId.Trim()},    
                  new DbPars{SqlDbType=SqlDbType.VarChar,Size=8000,ParameterName="@FunctionIdList",Value=paramModel.FunctionIdList==null?paramModel.FunctionIdList:paramModel.FunctionIdList.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.Char,Size=3,ParameterName="@SaveFlag",Value=paramModel.SaveFlag==null?paramModel.SaveFlag:paramModel.SaveFlag.Trim()},  
                  new DbPars{SqlDbType=SqlDbType.Int,Size=11,ParameterName="@CurrentPage",Value=paramModel.CurrentPage},  
                 new DbPars{SqlDbType=SqlDbType.Int,Size=11,ParameterName="@PageSize",Value=paramModel.PageSize}   
                  }, 30000);

            }



            // The DataSet is returned only after the using block has disposed io.
            return resultDs;
        }
    }
}
