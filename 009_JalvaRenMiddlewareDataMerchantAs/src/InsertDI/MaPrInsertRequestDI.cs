/*
 * Writes stock-up request sheets to SQL Server through DBHelper for the customer id passed in. A
 * lazily created shared instance offers three calls. Process hands a sheet number to the named
 * routine ma_pr_insert_request through GetRM and returns a typed result. InsertMaster and
 * InsertDetail each build one fixed parameterized INSERT, run it through ProcessRM and return its
 * ReturnModel<string>. Every request value arrives as a string, and blank text is swapped for "",
 * "0" or null, depending on the column, before it is bound; none of the three calls invokes
 * another.
 */
using System.Data;
using System.Linq;
using System.Text;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.InsertDI
{
    /// <summary>
    /// 备货申请单操作n
    /// </summary>
    public class MaPrInsertRequestDI : BaseDI
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance.
        /// </summary>
        private static MaPrInsertRequestDI instanse;

        /// <summary>
        /// Shared access point: once the object exists, every caller gets the one stored in
        /// instanse.
        /// </summary>
        public static MaPrInsertRequestDI Instance
        {
            get
            {
                // The first read finds null and creates the object; each later read skips this
                // branch and returns the stored one.
                if (instanse == null)
                {
                    instanse = new MaPrInsertRequestDI();  // 也是线程不安全的
                }
                return instanse;
            }
        }
        /// <summary>
        /// Returns whatever GetRM maps from ma_pr_insert_request into MaPrInsertRequestResp for the
        /// sheet; custid is passed straight on to DBHelper and never inspected here.
        /// </summary>
        public ReturnModel<MaPrInsertRequestResp> Process(string sheetNo,string custid)
        {
            // This is the only parameter, @sheet_no. A null, empty or whitespace-only sheetNo
            // becomes an empty string, so "  " is sent as "", while " A01 " is sent untrimmed.
            DbPars[] pars = {
                  new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo }
                                                                        };
            // Unlike the two inserts below, GetRM gets a routine name instead of SQL text and no
            // ProcessRMType.
            return DBHelper.Instance.GetRM<MaPrInsertRequestResp>("ma_pr_insert_request", pars, DbModelType.SqlServer, custid);
        }


        /// <summary>
        ///  插入主表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertMaster(Model.MerchantAssistant.ReqDTO.MaTRequestMasterReq req,string custId)
        {
            // req must not be null, because building pars reads req.SheetNo and would throw
            // NullReferenceException. The SQL is constant text, so request values reach the
            // database only as parameters.
            StringBuilder sql = new StringBuilder();
            // Sixteen columns, each bound to the parameter of the same name; pars below must keep
            // matching these placeholders when a column is added or removed.
            sql.Append(@"
                            INSERT INTO  ma_t_request_master 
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
                                       ,[UpFlag])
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
                                       ,@UpFlag) 
                                ");


            // All sixteen values are bound as VarChar of size 500, amounts and the date included.
            // They are passed as the caller's text, so any conversion to the column type happens
            // in SQL Server. Blank inputs get per-column defaults: Discount, RealAmt, PaidAmt and
            // TotalAmt become "0", OperDate becomes null rather than an empty string, and every
            // other field becomes "". For example, TotalAmt "" is sent as "0" and TotalAmt "12.5"
            // as "12.5".
            DbPars[] pars = {
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size =500, ParameterName = "@Sheetno", Value =string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size =500, ParameterName = "@BranchId", Value =string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchIdDb", Value =string.IsNullOrWhiteSpace(req.BranchIdDb)?"":req.BranchIdDb},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@VoucherNo", Value =string.IsNullOrWhiteSpace(req.VoucherNo)?"":req.VoucherNo},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CustNo", Value =string.IsNullOrWhiteSpace(req.CustNo)?"":req.CustNo},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupNo", Value =string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OrderType", Value =string.IsNullOrWhiteSpace(req.OrderType)?"":req.OrderType},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Discount", Value =string.IsNullOrWhiteSpace(req.Discount)?"0":req.Discount},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RealAmt", Value =string.IsNullOrWhiteSpace(req.RealAmt)?"0":req.RealAmt},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PaidAmt", Value =string.IsNullOrWhiteSpace(req.PaidAmt)?"0":req.PaidAmt},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value =string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperDate", Value =string.IsNullOrWhiteSpace(req.OperDate)?null:req.OperDate},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OrderMan", Value =string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@TotalAmt", Value =string.IsNullOrWhiteSpace(req.TotalAmt)?"0":req.TotalAmt},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Memo", Value =string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UpFlag", Value =string.IsNullOrWhiteSpace(req.UpFlag)?"":req.UpFlag}
                        };
            // The master row goes to the merchant-assistant database for custId, like InsertDetail.
            // The two inserts run on separate connections and are not one transaction; a failed
            // detail insert leaves the master row in place.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql.ToString(), pars, DbModelType.SqlServer, custId);

        }


        /// <summary>
        ///  插入明细表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertDetail(Model.MerchantAssistant.ReqDTO.MaTRequestDetailReq req,string custId)
        {
            // req must not be null, for the same reason as in InsertMaster. The statement inserts
            // exactly one detail line, so a sheet with several lines needs one call per line.
            StringBuilder sql = new StringBuilder();
            // Fourteen columns, each matched by name to a parameter below. The SheetNo value is
            // what links the line to a master row with the same Sheetno, and nothing here checks
            // that such a row exists.
            sql.Append(@"	 INSERT INTO  ma_t_request_detail 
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


            // Blank numeric fields (UnitFactor, both prices, both quantities, SubAmt and
            // SalePrice) become "0". FlowId also becomes "0", while OldFlowId becomes "",
            // ProductDate becomes null and the text fields become "". For example, a line with
            // ActuralQty " " and SubAmt "" is written with 0 and 0.
            DbPars[] pars = {
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size =500, ParameterName = "@FlowId", Value =string.IsNullOrWhiteSpace(req.FlowId)?"0":req.FlowId},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size =500, ParameterName = "@SheetNo", Value =string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value =string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubno", Value =string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitNo", Value =string.IsNullOrWhiteSpace(req.UnitNo)?"":req.UnitNo},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitFactor", Value =string.IsNullOrWhiteSpace(req.UnitFactor)?"0":req.UnitFactor},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OriginalPrice", Value =string.IsNullOrWhiteSpace(req.OriginalPrice)?"0":req.OriginalPrice},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OriginalQty", Value =string.IsNullOrWhiteSpace(req.OriginalQty)?"0":req.OriginalQty},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ActuralPrice", Value =string.IsNullOrWhiteSpace(req.ActuralPrice)?"0":req.ActuralPrice},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ActuralQty", Value =string.IsNullOrWhiteSpace(req.ActuralQty)?"0":req.ActuralQty},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SubAmt", Value =string.IsNullOrWhiteSpace(req.SubAmt)?"0":req.SubAmt},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OldFlowId", Value =string.IsNullOrWhiteSpace(req.OldFlowId)?"":req.OldFlowId},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ProductDate", Value =string.IsNullOrWhiteSpace(req.ProductDate)?null:req.ProductDate},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SalePrice", Value =string.IsNullOrWhiteSpace(req.SalePrice)?"0":req.SalePrice}
                        };
            // Passes custId on to DBHelper and returns its ReturnModel<string> as is; no check of
            // the outcome happens here.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql.ToString(), pars, DbModelType.SqlServer, custId);
        }


    }
}
