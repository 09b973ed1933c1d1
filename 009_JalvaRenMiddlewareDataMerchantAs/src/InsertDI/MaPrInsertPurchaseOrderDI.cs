/*
 * Writes purchase receiving data to SQL Server and runs a purchase-order stored procedure, all
 * through one lazily created shared instance. Each public method builds an array of DbPars, with
 * every value sent as VarChar(500) text. Blank or whitespace input is replaced with a default
 * before sending: an empty string for text, "0" for numeric-looking fields, and null for the two
 * date fields. It then hands the SQL or procedure name to DBHelper.Instance along with the
 * caller's custId. The class itself keeps no state between calls apart from the shared instance.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.MerchantAssistant.InsertDI
{
    /// <summary>
    /// Data-access class whose three operations are independent calls; none reads results or state
    /// left by another, so any calling order is handled by the caller.
    /// </summary>
    public class MaPrInsertPurchaseOrderDI : BaseDI
    {
        #region 
        /// <summary>
        /// Backing field for Instance; stays null until the first read of Instance creates the
        /// object.
        /// </summary>
        private static MaPrInsertPurchaseOrderDI instanse = null;
        /// <summary>
        /// Shared accessor: the first get constructs the object and every later get returns that
        /// same object.
        /// </summary>
        public static MaPrInsertPurchaseOrderDI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertPurchaseOrderDI();
                }
                return instanse;
            }
        }
        #endregion


        #region 执行新增采购单存储过程
        /// <summary>
        /// Runs the stored procedure ma_pr_insert_purchase_order with the sheet number as its only
        /// argument and returns the typed MaPrInsertPurchaseOrderResp result that DBHelper
        /// produces.
        /// </summary>
        public ReturnModel<MaPrInsertPurchaseOrderResp> Process(string sheetNo, string custId)
        {
            // A null or whitespace sheetNo is sent as an empty string rather than null, so the
            // procedure always gets a string; for example "   " becomes "".
            Common.Component.Data.Model.DbPars[] paras =
                  {
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo }
                  };
            // GetRM receives the procedure name rather than SQL text, along with the SqlServer
            // model type; custId is passed through unchanged.
            return Common.Imp.Sys.DBHelper.Instance.GetRM<MaPrInsertPurchaseOrderResp>("ma_pr_insert_purchase_order", paras, Common.Component.Data.Model.DbModelType.SqlServer, custId);
        }
        #endregion

        #region 新增master        
        /// <summary>
        /// Inserts one row into ma_t_receiving_note_master from the request and returns DBHelper's
        /// ReturnModel&lt;string&gt; for that statement.
        /// </summary>
        public ReturnModel<string> InsertMaster(MaTReceivingNoteMasterReq req, string custId)
        {

            StringBuilder SelectSql = new StringBuilder();
            // The 16 columns and the 16 @ placeholders pair up by position. A new column needs an
            // entry in both lists plus a matching DbPars below, or the column and value counts
            // will no longer agree.
            SelectSql.Append(@"
                            INSERT INTO  ma_t_receiving_note_master 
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


            // Defaults by field: text fields become "" when blank, and Discount, RealAmt, PaidAmt
            // and TotalAmt become "0". OperDate is the only value here passed as null when blank.
            // For example, a request with Discount "" and TotalAmt "120.5" sends "0" and "120.5".
            // Nothing is parsed or checked here, so any conversion to the column types is left to
            // the database.
            Common.Component.Data.Model.DbPars[] paras =
                   {
                          new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@Sheetno", Value = string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo },
                          new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@BranchId", Value = string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId },
                          new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@BranchIdDb", Value = string.IsNullOrWhiteSpace(req.BranchIdDb)?"":req.BranchIdDb },
                          new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@VoucherNo", Value = string.IsNullOrWhiteSpace(req.VoucherNo)?"":req.VoucherNo },
                          new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@CustNo", Value = string.IsNullOrWhiteSpace(req.CustNo)?"":req.CustNo },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@SupNo", Value = string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@OrderType", Value = string.IsNullOrWhiteSpace(req.OrderType)?"":req.OrderType },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@Discount", Value = string.IsNullOrWhiteSpace(req.Discount)?"0":req.Discount },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@RealAmt", Value = string.IsNullOrWhiteSpace(req.RealAmt)?"0":req.RealAmt },

                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@PaidAmt", Value = string.IsNullOrWhiteSpace(req.PaidAmt)?"0":req.PaidAmt },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@OperDate", Value =string.IsNullOrWhiteSpace(req.OperDate)? null :req.OperDate },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@OrderMan", Value = string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@TotalAmt", Value = string.IsNullOrWhiteSpace(req.TotalAmt)?"0":req.TotalAmt },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@Memo", Value = string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@UpFlag", Value = string.IsNullOrWhiteSpace(req.UpFlag)?"":req.UpFlag }
                      
                  };
            // ProcessRMType.SQL makes DBHelper run the built text as a command with these
            // parameters; custId is passed through as in Process.
            return Common.Imp.Sys.DBHelper.Instance.ProcessRM(Common.Imp.Sys.ProcessRMType.SQL, SelectSql.ToString(), paras, Common.Component.Data.Model.DbModelType.SqlServer, custId);
        }
        #endregion 

        #region 新增detail
        /// <summary>
        /// Inserts one line into ma_t_receiving_note_detail per call. A note with several lines
        /// needs one call per line, each carrying the SheetNo value used for its master row.
        /// </summary>
        public ReturnModel<string> InsertDetail(MaTReceivingNoteDetailReq req, string custId)
        {

            // The StringBuilder only ever receives one Append, so the SQL text is fixed; only the
            // parameter values change between calls.
            StringBuilder SelectSql = new StringBuilder();

            // The 14 columns here match the 14 placeholders by position, and the column spellings
            // (for example ActuralPrice) must stay exactly as the table defines them.
            SelectSql.Append(
                         @"	 INSERT INTO  ma_t_receiving_note_detail 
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

            // FlowId and the numeric fields UnitFactor, OriginalPrice, OriginalQty, ActuralPrice,
            // ActuralQty, SubAmt and SalePrice default to "0" when blank. ItemId, ItemSubno,
            // UnitNo and OldFlowId default to "". ProductDate alone becomes null.
            Common.Component.Data.Model.DbPars[] paras =
                   {
                          new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@FlowId", Value = string.IsNullOrWhiteSpace(req.FlowId)?"0": req.FlowId },
                          new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo },
                          new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@ItemId", Value = string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId },
                          new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@ItemSubno", Value = string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno },
                          new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@UnitNo", Value = string.IsNullOrWhiteSpace(req.UnitNo)?"":req.UnitNo },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@UnitFactor", Value = string.IsNullOrWhiteSpace(req.UnitFactor)?"0":req.UnitFactor },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@OriginalPrice", Value = string.IsNullOrWhiteSpace(req.OriginalPrice)?"0":req.OriginalPrice },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@OriginalQty", Value = string.IsNullOrWhiteSpace(req.OriginalQty)?"0":req.OriginalQty },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@ActuralPrice", Value = string.IsNullOrWhiteSpace(req.ActuralPrice)?"0":req.ActuralPrice },

                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@ActuralQty", Value = string.IsNullOrWhiteSpace(req.ActuralQty)?"0":req.ActuralQty },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@SubAmt", Value = string.IsNullOrWhiteSpace(req.SubAmt)?"0":req.SubAmt },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@OldFlowId", Value = string.IsNullOrWhiteSpace(req.OldFlowId)?"":req.OldFlowId },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@ProductDate", Value =string.IsNullOrWhiteSpace(req.ProductDate)? null :req.ProductDate },
                      new Common.Component.Data.Model.DbPars { SqlDbType = SqlDbType.VarChar,Size=500, ParameterName = "@SalePrice", Value = string.IsNullOrWhiteSpace(req.SalePrice)?"0":req.SalePrice }

                  };
            // Executed the same way as InsertMaster, returning DBHelper's ReturnModel<string>.
            return Common.Imp.Sys.DBHelper.Instance.ProcessRM(Common.Imp.Sys.ProcessRMType.SQL, SelectSql.ToString(), paras, Common.Component.Data.Model.DbModelType.SqlServer, custId);
        }
        #endregion 
    }
}
