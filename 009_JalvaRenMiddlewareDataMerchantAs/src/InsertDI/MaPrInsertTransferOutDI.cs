/*
 * Writes stock transfer-out documents to a customer's SQL Server database and then runs a database
 * procedure for a document. InsertMaster adds one master row and InsertDetail adds one detail row
 * per call. Process calls the ma_pr_insert_transfer_out procedure with only a sheet number, which
 * is the same value the two inserts write into their sheet number columns. All three methods pass
 * custid to DBHelper.Instance, which picks the target database. They share no state beyond the
 * singleton instance. Each method first turns blank request fields into defaults, then hands a
 * parameter array to the helper.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.MerchantAssistant.InsertDI
{
    /// <summary>
    /// 单据数据处理DI提交存储过程
    /// </summary>
    public class MaPrInsertTransferOutDI:BaseDI
    {
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrInsertTransferOutDI instanse;

        /// <summary>
        /// The first read creates the object and later reads return that same object, so callers
        /// never construct this class themselves.
        /// </summary>
        public static MaPrInsertTransferOutDI Instance
        {
            get
            {
                // Only the null check guards creation, so the object is built once per process
                // unless the field is reset.
                if (instanse == null)
                {
                    instanse = new MaPrInsertTransferOutDI();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 单据数据处理DI提交存储过程
        /// </summary>
        /// <param name="sheetNo">单据号</param>
        /// <param name="custid">客户号</param>
        /// <returns>处理结果</returns>
        public ReturnModel<MaPrInsertTransferOutResp> Process(string sheetNo, string custid)
        {
            // The procedure gets a single parameter. A null, empty or whitespace-only sheetNo,
            // such as "  ", becomes "" rather than null, so the procedure always receives a
            // string.
            DbPars[] parsproc = {
                new DbPars
                {
                    // Like every parameter in this class, it is sent as VarChar with a declared
                    // size of 500.
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@sheet_no",
                    Value =string.IsNullOrWhiteSpace(sheetNo)? "" : sheetNo
                }
             };
            // Runs the named procedure through the shared helper against SqlServer for custid and
            // returns its ReturnModel typed with the response DTO. The call returns what the
            // helper builds and adds no checks of its own.
            return DBHelper.Instance.GetRM<MaPrInsertTransferOutResp>(
               "ma_pr_insert_transfer_out",
               parsproc, DbModelType.SqlServer, custid
               );
        }


        /// <summary>
        /// 提交ma_t_transfer_out_master
        /// </summary>
        public ReturnModel<string> InsertMaster(MaTTransferOutMasterReq req, string custid)
        {
            // The statement text is fixed. No request value is concatenated into it, and every
            // value reaches the database only through the @-named parameters below.
            StringBuilder strSql = new StringBuilder();
            // The statement lists 17 columns and 17 placeholders in the same order. Each
            // placeholder name must match a ParameterName in parsproc exactly, so a column added
            // here also needs a matching DbPars entry.
            strSql.Append(@" INSERT INTO  [ma_t_transfer_out_master]
                               ([Sheetno]
                               ,[BranchId]
                               ,[BranchIdDb]
                               ,[VoucherNo]
                               ,[CustNo]
                               ,[SupNo]
                               ,[OrderType]
                               ,[Discount]
                               ,[RealAmt]
                               ,[PaidAmt]
                               ,[OperId]
                               ,[OperDate]
                               ,[OrderMan]
                               ,[TotalAmt]
                               ,[Memo]
                               ,[UpFlag]
                               ,[TransNo])
                         VALUES
                               (@Sheetno 
                               ,@BranchId 
                               ,@BranchIdDb 
                               ,@VoucherNo 
                               ,@CustNo 
                               ,@SupNo 
                               ,@OrderType 
                               ,@Discount 
                               ,@RealAmt 
                               ,@PaidAmt 
                               ,@OperId 
                               ,@OperDate 
                               ,@OrderMan  
                               ,@TotalAmt 
                               ,@Memo 
                               ,@UpFlag
                               ,@TransNo)  
                    "
              );
            // Blank text fields default to "". The four amount fields (Discount, RealAmt, PaidAmt
            // and TotalAmt) default to "0", and OperDate is left null instead. For example, a
            // Discount of " " passes IsNullOrWhiteSpace and is sent as "0". A null req throws
            // NullReferenceException on the first field read.
            DbPars[] parsproc = 
            {
                new DbPars
                {
                    // Numeric and date fields are also sent as strings, so a value such as "12.50"
                    // travels as text, and any conversion to the column's type happens in the
                    // database.
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@Sheetno",
                    Value =string.IsNullOrWhiteSpace(req.SheetNo)? "" : req.SheetNo
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@BranchId",
                    Value =string.IsNullOrWhiteSpace(req.BranchId)? "" : req.BranchId
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@BranchIdDb",
                    Value =string.IsNullOrWhiteSpace(req.BranchIdDb)? "" : req.BranchIdDb
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@VoucherNo",
                    Value =string.IsNullOrWhiteSpace(req.VoucherNo)? "" : req.VoucherNo
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@CustNo",
                    Value =string.IsNullOrWhiteSpace(req.CustNo)? "" : req.CustNo
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@SupNo",
                    Value =string.IsNullOrWhiteSpace(req.SupNo)? "" : req.SupNo
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@OrderType",
                    Value =string.IsNullOrWhiteSpace(req.OrderType)? "" : req.OrderType
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@Discount",
                    Value =string.IsNullOrWhiteSpace(req.Discount)? "0" : req.Discount
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@RealAmt",
                    Value =string.IsNullOrWhiteSpace(req.RealAmt)? "0" : req.RealAmt
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@PaidAmt",
                    Value =string.IsNullOrWhiteSpace(req.PaidAmt)? "0" : req.PaidAmt
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@OperId",
                    Value =string.IsNullOrWhiteSpace(req.OperId)? "" : req.OperId
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@OperDate",
                    Value =string.IsNullOrWhiteSpace(req.OperDate)? null : req.OperDate
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@OrderMan",
                    Value =string.IsNullOrWhiteSpace(req.OrderMan)? "" : req.OrderMan
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@TotalAmt",
                    Value =string.IsNullOrWhiteSpace(req.TotalAmt)? "0" : req.TotalAmt
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@Memo",
                    Value =string.IsNullOrWhiteSpace(req.Memo)? "" : req.Memo
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@UpFlag",
                    Value =string.IsNullOrWhiteSpace(req.UpFlag)? "" : req.UpFlag
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@TransNo",
                    Value =string.IsNullOrWhiteSpace(req.TransNo)? "" : req.TransNo
                }
            };
            // The master row goes to the customer database for custid, the same one the detail rows
            // and the procedure use.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, strSql.ToString(), parsproc, DbModelType.SqlServer, custid);
        }

        /// <summary>
        /// 提交ma_t_transfer_out_detail
        /// </summary>
        public ReturnModel<string> InsertDetail(MaTTransferOutDetailReq req, string custid)
        {
            // Like the master insert, the statement is constant text and all row values arrive as
            // parameters.
            StringBuilder strSql = new StringBuilder();
            // Fourteen columns map in order to fourteen placeholders. ActuralPrice and ActuralQty
            // are spelled this way in both the column list and the parameter names, so any
            // renaming must change both places.
            strSql.Append(@"	 INSERT INTO  ma_t_transfer_out_detail 
                       ( FlowId
                       ,[SheetNo]
                       ,[ItemId]
                       ,[ItemSubno]
                       ,[UnitNo]
                       ,[UnitFactor]
                       ,[OriginalPrice]
                       ,[OriginalQty]
                       ,[ActuralPrice]
                       ,[ActuralQty]
                       ,[SubAmt]
                       ,[OldFlowId]
                       ,[ProductDate]
                       ,[SalePrice])
                 VALUES
                       ( @FlowId
                       ,@SheetNo 
                       ,@ItemId 
                       ,@ItemSubno 
                       ,@UnitNo 
                       ,@UnitFactor 
                       ,@OriginalPrice 
                       ,@OriginalQty 
                       ,@ActuralPrice 
                       ,@ActuralQty 
                       ,@SubAmt 
                       ,@OldFlowId 
                       ,@ProductDate
                       ,@SalePrice)");
            // FlowId and the price, quantity, factor and amount fields default to "0". OldFlowId
            // defaults to "" rather than "0", and ProductDate is left null when blank. For
            // example, an empty FlowId is inserted as "0" and an empty OldFlowId as "".
            DbPars[] parsproc = 
            {
                new DbPars
                {
                    // FlowId is passed in from the request rather than produced by this statement,
                    // so the caller supplies the line identifier for each row.
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@FlowId",
                    Value =string.IsNullOrWhiteSpace(req.FlowId)? "0" : req.FlowId
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@SheetNo",
                    Value =string.IsNullOrWhiteSpace(req.SheetNo)? "" : req.SheetNo
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@ItemId",
                    Value =string.IsNullOrWhiteSpace(req.ItemId)? "" : req.ItemId
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@ItemSubno",
                    Value =string.IsNullOrWhiteSpace(req.ItemSubno)? "" : req.ItemSubno
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@UnitNo",
                    Value =string.IsNullOrWhiteSpace(req.UnitNo)? "" : req.UnitNo
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@UnitFactor",
                    Value =string.IsNullOrWhiteSpace(req.UnitFactor)? "0" : req.UnitFactor
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@OriginalPrice",
                    Value =string.IsNullOrWhiteSpace(req.OriginalPrice)? "0" : req.OriginalPrice
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@OriginalQty",
                    Value =string.IsNullOrWhiteSpace(req.OriginalQty)? "0" : req.OriginalQty
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@ActuralPrice",
                    Value =string.IsNullOrWhiteSpace(req.ActuralPrice)? "0" : req.ActuralPrice
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@ActuralQty",
                    Value =string.IsNullOrWhiteSpace(req.ActuralQty)? "0" : req.ActuralQty
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@SubAmt",
                    Value =string.IsNullOrWhiteSpace(req.SubAmt)? "0" : req.SubAmt
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@OldFlowId",
                    Value =string.IsNullOrWhiteSpace(req.OldFlowId)? "" : req.OldFlowId
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@ProductDate",
                    Value =string.IsNullOrWhiteSpace(req.ProductDate)? null : req.ProductDate
                },
                new DbPars
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@SalePrice",
                    Value =string.IsNullOrWhiteSpace(req.SalePrice)? "0" : req.SalePrice
                },
            };
            // Each call inserts one detail row as its own database command, so a sheet with five
            // lines needs five calls. These methods do not group the master insert, the detail
            // inserts and Process into a single unit.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, strSql.ToString(), parsproc, DbModelType.SqlServer, custid);
        }
    }
}
