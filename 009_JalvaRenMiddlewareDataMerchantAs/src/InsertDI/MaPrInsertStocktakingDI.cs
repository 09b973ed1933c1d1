/*
 * Writes stocktaking sheets to SQL Server through DBHelper for the customer id passed in, in the
 * same shape as the request-sheet writer. A lazily created shared instance exposes three calls.
 * Process hands a sheet number to the named routine ma_pr_insert_stocktaking via GetRM, while
 * InsertMaster and InsertDetail each bind a fixed parameterized INSERT and run it with ProcessRM.
 * Blank string inputs are replaced before binding by "", "0" or null, depending on the column. The
 * detail insert carries two columns beyond the request detail, RecheckFlag and CheckDate, and the
 * class holds no state besides the shared instance.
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
    /// 盘点申请单操作n
    /// </summary>
    public class MaPrInsertStocktakingDI : BaseDI
    {
        /// <summary>
        /// Backing field for Instance; it is null until the first read.
        /// </summary>
        private static MaPrInsertStocktakingDI instanse;

        /// <summary>
        /// Once created, a single shared object serves all callers.
        /// </summary>
        public static MaPrInsertStocktakingDI Instance
        {
            get
            {
                // The object is created on the first read that finds the field null; later reads
                // return that same object.
                if (instanse == null)
                {
                    instanse = new MaPrInsertStocktakingDI();  // 也是线程不安全的
                }
                return instanse;
            }
        }
        /// <summary>
        /// Returns GetRM's mapping of ma_pr_insert_stocktaking output into
        /// MaPrInsertStocktakingResp; custId is handed to DBHelper without checks.
        /// </summary>
        public ReturnModel<MaPrInsertStocktakingResp> Process(string sheetNo,string custId)
        {
            // A null, empty or whitespace sheetNo is sent as ""; any other value is sent as given,
            // untrimmed.
            DbPars[] pars = {
                  new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo }
                                                                        };
            // GetRM receives a routine name rather than SQL text, unlike the two inserts below.
            return DBHelper.Instance.GetRM<MaPrInsertStocktakingResp>("ma_pr_insert_stocktaking", pars, DbModelType.SqlServer, custId);
        }

        /// <summary>
        ///  插入主表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertMaster(Model.MerchantAssistant.ReqDTO.MaTStocktakingMasterReq req,string custid)
        {
            // Same column list as the request master. Like the request version, this insert
            // targets the merchant-assistant database for custid, so master and detail rows for a
            // stocktaking sheet land in the same database.
            StringBuilder sql = new StringBuilder();
            // The statement text is fixed. Its sixteen placeholders must stay in step with the
            // parameter names in pars, since each value reaches the database only through them.
            sql.Append(@"
                            INSERT INTO  ma_t_stocktaking_master 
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


            // req must not be null, or reading req.SheetNo throws. The defaults match the request
            // master: Discount, RealAmt, PaidAmt and TotalAmt fall back to "0", OperDate to null,
            // and every other blank field to "". All values go as VarChar(500) text with no
            // parsing here, so a Discount such as "abc" is passed on unchanged and is not caught
            // here.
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
            // Passes custid to DBHelper and returns its result without inspecting it.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql.ToString(), pars, DbModelType.SqlServer, custid);

        }


        /// <summary>
        ///  插入明细表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertDetail(Model.MerchantAssistant.ReqDTO.MaTStocktakingDetailReq req,string custId)
        {
            // req must not be null. One call writes one detail line for the sheet named by
            // req.SheetNo. Nothing here checks that the master row exists, and a blank SheetNo is
            // still inserted as "".
            StringBuilder sql = new StringBuilder();
            // Sixteen columns: the fourteen of the request detail plus RecheckFlag and CheckDate,
            // each bound to the parameter of the same name.
            sql.Append(@"	 INSERT INTO  ma_t_stocktaking_detail 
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
                       ,[SalePrice]
                       ,[RecheckFlag]
                       ,[CheckDate])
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
                       ,@SalePrice
                       ,@RecheckFlag
                       ,@CheckDate)");


            // Defaults for blank input: FlowId and the numeric fields become "0", ProductDate and
            // CheckDate become null, and OldFlowId, RecheckFlag and the other text fields become
            // "". For example, RecheckFlag " " with CheckDate "" is sent as "" and null, while a
            // non-blank CheckDate is passed as the caller's text.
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
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SalePrice", Value =string.IsNullOrWhiteSpace(req.SalePrice)?"0":req.SalePrice},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RecheckFlag", Value =string.IsNullOrWhiteSpace(req.RecheckFlag)?"":req.RecheckFlag},
                                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CheckDate", Value =string.IsNullOrWhiteSpace(req.CheckDate)?null:req.CheckDate}
                        };
            // Returns DBHelper's ReturnModel<string> unchanged; custId is only forwarded.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql.ToString(), pars, DbModelType.SqlServer, custId);
        }


    }
}
