/*
 * Writes sales-return tickets into a SQL Server database chosen per customer by custId, and runs
 * the routine ma_pr_insert_ticket_return for one sheet number. One shared instance is reached
 * through Instance. Each method builds its own SQL text and parameter array and passes them to
 * DBHelper.Instance, so no data carries over between calls. InsertMaster writes one header row
 * into ma_t_sales_return_master and InsertDetail writes one line row into
 * ma_t_sales_return_detail; the sheet number is the column both rows carry. Every request field is
 * sent as VarChar with size 500, and blank input is replaced by "" for text, "0" for numbers, or
 * null for dates.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.MerchantAssistant.InsertDI
{
    /// <summary>
    /// 初始化单据明细DB
    /// </summary>
    public class MaPrInsertTicketReturnDI : BaseDI
    {
        /// <summary>
        /// Backing field for the shared instance. It stays null until Instance is first read, and
        /// nothing shown ever resets it.
        /// </summary>
        private static MaPrInsertTicketReturnDI instanse;

        /// <summary>
        /// Lazily creates the single instance on first access and returns that same object
        /// afterwards. The null check and the assignment run without a lock.
        /// </summary>
        public static MaPrInsertTicketReturnDI Instance
        {
            // Each read goes through the null check below before it returns.
            get
            {
                // Only the first read finds null. Every later read skips construction and gets the
                // stored object.
                if (instanse == null)
                {
                    // Within the shown code, this is the only place an instance is constructed.
                    instanse = new MaPrInsertTicketReturnDI();
                }
                // Returns the cached instance, including the one just created on a first call.
                return instanse;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="custId"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertTicketReturnResp> Process(string sheetNo, string custId)
        {

            #region 组织参数

            // The only input to the routine is @sheet_no. A null, empty or whitespace-only sheetNo
            // is sent as "" rather than null. For example, "   " becomes "", while "R001" is
            // passed unchanged.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo },
            };

            #endregion

            // Runs the stored routine ma_pr_insert_ticket_return against the customer database
            // chosen by custId. The result is mapped into MaPrInsertTicketReturnResp and wrapped
            // in a ReturnModel.
            return DBHelper.Instance.GetRM<MaPrInsertTicketReturnResp>("ma_pr_insert_ticket_return", pars, DbModelType.SqlServer, custId);
        }

        /// <summary>
        /// 插入主单
        /// </summary>
        /// <param name="req"></param>
        /// <param name="custId"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertMaster(MaTSalesReturnMasterReq req, string custId)
        {
            // The builder receives a single Append, so ToString returns exactly the literal below.
            StringBuilder sqlTxt = new StringBuilder();
            // Sixteen columns and sixteen placeholders appear in the same order. Adding a column
            // means adding a column name, a matching @placeholder and a DbPars entry with the same
            // name below. If any one of the three is missing, the statement and its parameters no
            // longer match.
            sqlTxt.Append(@" INSERT INTO  [ma_t_sales_return_master]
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
                               ,@UpFlag )  
                    ");
            // req must not be null, because the first property read would throw. Blank text fields
            // become "". Discount, RealAmt, PaidAmt and TotalAmt become "0". A blank OperDate is
            // passed as null, not as "". Every value is sent as VarChar, so converting a value
            // such as "12.50" to the column's own type happens in SQL Server, not here. A value
            // with surrounding spaces, such as " 5 ", is not blank and is sent as it stands.
            DbPars[] pars = {
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Sheetno", Value = string.IsNullOrWhiteSpace(req.SheetNo)  ? "" : req.SheetNo },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value =  string.IsNullOrWhiteSpace(req.BranchId)  ? "" : req.BranchId },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchIdDb", Value =  string.IsNullOrWhiteSpace(req.BranchIdDb) ? "" : req.BranchIdDb },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@VoucherNo", Value =  string.IsNullOrWhiteSpace(req.VoucherNo) ? "" : req.VoucherNo },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CustNo", Value =  string.IsNullOrWhiteSpace(req.CustNo) ? "" : req.CustNo },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupNo", Value =  string.IsNullOrWhiteSpace(req.SupNo) ? "" : req.SupNo },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OrderType", Value =  string.IsNullOrWhiteSpace(req.OrderType) ? "" : req.OrderType },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Discount", Value =  string.IsNullOrWhiteSpace(req.Discount) ? "0" : req.Discount },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RealAmt", Value =  string.IsNullOrWhiteSpace(req.RealAmt) ? "0" : req.RealAmt },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PaidAmt", Value =  string.IsNullOrWhiteSpace(req.PaidAmt) ? "0" : req.PaidAmt },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value =  string.IsNullOrWhiteSpace(req.OperId) ? "" : req.OperId },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperDate", Value =  string.IsNullOrWhiteSpace(req.OperDate) ? null : req.OperDate },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OrderMan", Value =  string.IsNullOrWhiteSpace(req.OrderMan) ? "" : req.OrderMan },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@TotalAmt", Value =  string.IsNullOrWhiteSpace(req.TotalAmt) ? "0" : req.TotalAmt },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Memo", Value =  string.IsNullOrWhiteSpace(req.Memo)  ? "" : req.Memo },
                            new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UpFlag", Value =  string.IsNullOrWhiteSpace(req.UpFlag) ? "" : req.UpFlag },
            };
            // Like InsertDetail and Process, this header insert targets the customer database
            // chosen by custId. Each call is a separate statement, so a header can be stored even
            // if a later detail insert fails.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sqlTxt.ToString(), pars, DbModelType.SqlServer, custId);
        }

        /// <summary>
        /// 插入从单
        /// </summary>
        /// <param name="req"></param>
        /// <param name="custId"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertDetail(MaTSalesReturnDetailReq req, string custId)
        {
            // One Append only, so the SQL text is the literal exactly as written.
            StringBuilder sqlTxt = new StringBuilder();
            // Fourteen columns and fourteen placeholders, kept in the same order. FlowId is
            // written unbracketed while the rest are bracketed; both forms name a column the same
            // way in SQL Server.
            sqlTxt.Append(@"	 INSERT INTO  ma_t_sales_return_detail 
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
                          ,[SalePrice] )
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
            // Blank FlowId becomes "0", so rows sent without a FlowId all carry "0" in that
            // column. Blank quantities, prices, UnitFactor, SubAmt and SalePrice also become "0".
            // For example, ActuralQty "" is sent as "0". OldFlowId falls back to "" and
            // ProductDate to null. The value for SheetNo should match the header's Sheetno so the
            // line belongs to that ticket. Any conversion of these strings to numeric or date
            // columns is left to SQL Server.
            DbPars[] pars = {
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@FlowId", Value = string.IsNullOrWhiteSpace(req.FlowId)  ? "0" : req.FlowId },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value =  string.IsNullOrWhiteSpace(req.SheetNo)  ? "" : req.SheetNo },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value =  string.IsNullOrWhiteSpace(req.ItemId) ? "" : req.ItemId },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubno", Value =  string.IsNullOrWhiteSpace(req.ItemSubno) ? "" : req.ItemSubno },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitNo", Value =  string.IsNullOrWhiteSpace(req.UnitNo) ? "" : req.UnitNo },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitFactor", Value =  string.IsNullOrWhiteSpace(req.UnitFactor) ? "0" : req.UnitFactor },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OriginalPrice", Value =  string.IsNullOrWhiteSpace(req.OriginalPrice) ? "0" : req.OriginalPrice },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OriginalQty", Value =  string.IsNullOrWhiteSpace(req.OriginalQty) ? "0" : req.OriginalQty },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ActuralPrice", Value =  string.IsNullOrWhiteSpace(req.ActuralPrice) ? "0" : req.ActuralPrice },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ActuralQty", Value =  string.IsNullOrWhiteSpace(req.ActuralQty)  ? "0" : req.ActuralQty },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SubAmt", Value =  string.IsNullOrWhiteSpace(req.SubAmt) ? "0" : req.SubAmt },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OldFlowId", Value =  string.IsNullOrWhiteSpace(req.OldFlowId) ? "" : req.OldFlowId },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ProductDate", Value =   string.IsNullOrWhiteSpace(req.ProductDate) ? null : req.ProductDate },
                             new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SalePrice", Value =   string.IsNullOrWhiteSpace(req.SalePrice) ? "0" : req.SalePrice },
            };

            // Writes the line item into the customer database selected by custId. The
            // string result reports the outcome through ReturnModel.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sqlTxt.ToString(), pars, DbModelType.SqlServer, custId);
        }
    }
}
