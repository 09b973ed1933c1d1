/*
 * Builds and runs the database writes and stored-procedure calls for sales tickets, sales returns
 * and takeaway orders, and chooses SQL text and parameters from the product code held in
 * SystemSetConfigHelper.Current. Callers get an instance through Create, which picks a subclass by
 * that same product code. Several operations come in two forms: a Get...TransResp method that only
 * packages SQL text, command type and parameters into a TransResp, and a wrapper that hands that
 * package to GetDBHelper() at once. The refund builders return ordered lists of such packages and
 * execute nothing, so the caller decides when and how to run them. Every parameter is sent as
 * VarChar, and the ticket and return inserts replace most blank inputs with fixed defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.TicketDI
{
    /// <summary>
    /// Base data-access class for ticket writes, derived from DeleteBaseDI. Most methods go through
    /// the helper returned by GetDBHelper(); PushXQWMOrder is the exception and uses
    /// DBHelper.Instance. The class declares no fields, so each call builds fresh SQL and parameter
    /// arrays, and one instance can serve many calls.
    /// </summary>
    public class AbsTicketDI : DeleteBaseDI
    {
        /// <summary>
        /// Factory that reads the configured product code on every call. When the code equals 15,
        /// the result is a TicketXWZXDI built with CustId. Otherwise it is a TicketDefaultDI,
        /// declared below as an empty partial class, and CustId is ignored. Both branches assign
        /// di, so the result is never null. A change to the product configuration affects only
        /// instances created after it.
        /// </summary>
        public static AbsTicketDI Create(string CustId)
        {
            AbsTicketDI di = null;
            // The comparison is an exact, case-sensitive string match, so a stored code such as "
            // 15" or "15 " falls through to the default branch.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new TicketXWZXDI(CustId);
            }
            else
            {
                di = new TicketDefaultDI();
            }

            return di;
        }

        /// <summary>
        /// 插入销售交易（执行存储过程）
        /// </summary>
        public ReturnModel<MaPrInsertTicketResp> InsertTicket(string sheetNo)
        {
            // Runs stored procedure ma_pr_insert_ticket with the sheet number as its only
            // argument, and GetRM maps the outcome into MaPrInsertTicketResp. A null or blank
            // sheetNo is sent as an empty string rather than null, so the procedure always
            // receives a value.
            DbPars[] pars = new DbPars[] { 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@sheet_no", Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo}                  
            };

            return GetDBHelper().GetRM<MaPrInsertTicketResp>("ma_pr_insert_ticket", pars);

        }

        /// <summary>
        /// 插入销售交易（执行存储过程）
        /// </summary>
        public ReturnModel<MaPrInsertTicketResp> MPYouPiInsertTicket(string sheetNo)
        {
            // Same shape as InsertTicket, but it targets ma_pr_insert_ticket_order_weixin and
            // names its parameter @sheetno without the underscore. Keep each name as written,
            // because the two procedures are called with different parameter names.
            DbPars[] pars = new DbPars[] { 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@sheetno", Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo}                  
            };

            return GetDBHelper().GetRM<MaPrInsertTicketResp>("ma_pr_insert_ticket_order_weixin", pars);

        }


        /// <summary>
        /// 手动插入销售交易 销售主档 
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertSalesTicketMaster(MaTSalesTicketMaster req)
        {
            // Builds the statement with GetInsertSalesTicketMasterTransResp and runs it at once as
            // plain SQL. The builder is public, so a caller can also take the TransResp and run it
            // alongside other statements.
            TransResp transResp = GetInsertSalesTicketMasterTransResp(req);
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, transResp.SqlStore, transResp.Pamrs);

        }

        /// <summary>
        /// 手动插入销售交易 销售主档 trans
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public TransResp GetInsertSalesTicketMasterTransResp(MaTSalesTicketMaster req)
        {
            // Starts from the 16-column insert, which a product-code branch below may replace. The
            // parameter list always carries those 16 values, and the branches only append extra
            // ones.
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO [ma_t_sales_ticket_master]" +
                       "([Sheetno],[BranchId],[BranchIdDb],[VoucherNo],[CustNo],[SupNo],[OrderType],[Discount],[RealAmt],[PaidAmt],[OperId],[OperDate],[OrderMan],[TotalAmt],[Memo],[UpFlag])\r\n" +
                        "                         VALUES(@Sheetno,@BranchId,@BranchIdDb,@VoucherNo,@CustNo,@SupNo,@OrderType,@Discount,@RealAmt,@PaidAmt,@OperId,@OperDate,@OrderMan,@TotalAmt,@Memo,@UpFlag)");

            // Defaults for blank input differ by kind. Identifiers and text become an empty
            // string, while Discount, RealAmt, PaidAmt and TotalAmt become "0". OperDate becomes
            // null, so a blank date is not written as an empty string. For example, a request with
            // RealAmt "  " and OperDate "" sends RealAmt "0" and OperDate null. Values stay text,
            // and nothing here checks that amounts are numeric. A List is used so the branches can
            // append.
            List<DbPars> pars = new List<DbPars>() { 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo", Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@BranchId", Value=string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@BranchIdDb", Value=string.IsNullOrWhiteSpace(req.BranchIdDb)?"":req.BranchIdDb},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@VoucherNo", Value=string.IsNullOrWhiteSpace(req.VoucherNo)?"":req.VoucherNo},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@CustNo", Value=string.IsNullOrWhiteSpace(req.CustNo)?"":req.CustNo},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SupNo", Value=string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo},                    
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OrderType", Value=string.IsNullOrWhiteSpace(req.OrderType)?"":req.OrderType},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Discount", Value=string.IsNullOrWhiteSpace(req.Discount)?"0":req.Discount},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@RealAmt", Value=string.IsNullOrWhiteSpace(req.RealAmt)?"0":req.RealAmt},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@PaidAmt", Value=string.IsNullOrWhiteSpace(req.PaidAmt)?"0":req.PaidAmt},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OperId", Value=string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OperDate", Value=string.IsNullOrWhiteSpace(req.OperDate)?null:req.OperDate},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OrderMan", Value=string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@TotalAmt", Value=string.IsNullOrWhiteSpace(req.TotalAmt)?"0":req.TotalAmt},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Memo", Value=string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@UpFlag", Value=string.IsNullOrWhiteSpace(req.UpFlag)?"":req.UpFlag}
                };

            // Product codes match only as whole entries, because both the list and the code are
            // wrapped in commas. Code "2" becomes ",2," and is found. Code "4" becomes ",4," and
            // is not found, even though ",24," contains the digit 4. A match swaps in a 17-column
            // insert that adds SheetBrief.
            if (",24,5,10,27,2,9,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
            {
                // Clear is needed here; without it, Append would tack the second INSERT onto the
                // first and produce two statements in one command text.
                sb.Clear();
                sb.Append("INSERT INTO [ma_t_sales_ticket_master]" +
                               "([Sheetno],[BranchId],[BranchIdDb],[VoucherNo],[CustNo],[SupNo],[OrderType],[Discount],[RealAmt],[PaidAmt],[OperId],[OperDate],[OrderMan],[TotalAmt],[Memo],[UpFlag],[SheetBrief])\r\n" +
                                "                         VALUES(@Sheetno,@BranchId,@BranchIdDb,@VoucherNo,@CustNo,@SupNo,@OrderType,@Discount,@RealAmt,@PaidAmt,@OperId,@OperDate,@OrderMan,@TotalAmt,@Memo,@UpFlag,@SheetBrief)");
                // A blank SheetBrief becomes an empty string, like the other text fields; this
                // parameter follows the 16 shared ones.
                pars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetBrief", Value = string.IsNullOrWhiteSpace(req.SheetBrief) ? "" : req.SheetBrief });
            }

            // The two code lists share no entry, so at most one of these branches runs and the
            // statement has 16, 17 or 18 columns. For example, code "4" matches here and yields 18
            // columns with SheetBrief and SheetReason. Code "1" matches neither list, since ",1,"
            // does not occur inside ",10,", so it keeps the base 16.
            if (",4,18,21,29,19,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
            {
                sb.Clear();
                sb.Append("INSERT INTO [ma_t_sales_ticket_master]" +
                               "([Sheetno],[BranchId],[BranchIdDb],[VoucherNo],[CustNo],[SupNo],[OrderType],[Discount],[RealAmt],[PaidAmt],[OperId],[OperDate],[OrderMan],[TotalAmt],[Memo],[UpFlag],[SheetBrief],[SheetReason])\r\n" +
                                "                         VALUES(@Sheetno,@BranchId,@BranchIdDb,@VoucherNo,@CustNo,@SupNo,@OrderType,@Discount,@RealAmt,@PaidAmt,@OperId,@OperDate,@OrderMan,@TotalAmt,@Memo,@UpFlag,@SheetBrief,@SheetReason)");
                // SheetBrief has to be added in this branch too, because this SQL names both
                // @SheetBrief and @SheetReason and the earlier branch cannot have run for the same
                // code.
                pars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetBrief", Value = string.IsNullOrWhiteSpace(req.SheetBrief) ? "" : req.SheetBrief });
                pars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetReason", Value = string.IsNullOrWhiteSpace(req.SheetReason) ? "" : req.SheetReason });
            }


            // Nothing is executed here; the command type is Text. ToArray copies the list, so
            // later changes to pars do not reach the returned TransResp.
            return new TransResp() { CmdType = CommandType.Text, SqlStore = sb.ToString(), Pamrs = pars.ToArray() };

        }

        /// <summary>
        /// 手动插入销售交易  销售明细  
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertSalesTicketDetail(MaTSalesTicketDetail req)
        {
            // Same build-then-run pairing as InsertSalesTicketMaster, for a single detail row;
            // several lines need one call each.
            TransResp transResp = GetInsertSalesTicketDetailTransResp(req);
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, transResp.SqlStore, transResp.Pamrs);

        }

        /// <summary>
        /// 手动插入销售交易  销售明细 
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public TransResp GetInsertSalesTicketDetailTransResp(MaTSalesTicketDetail req)
        {
            // The detail insert has one fixed 15-column shape for every product code.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO ma_t_sales_ticket_detail (FlowId,[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[OriginalPrice],[OriginalQty],[ActuralPrice],[ActuralQty],[SubAmt],[OldFlowId],[ProductDate],[SalePrice],[Memo])\r\n" +
                    "                    VALUES(@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@OriginalPrice,@OriginalQty,@ActuralPrice,@ActuralQty,@SubAmt,@OldFlowId,@ProductDate,@SalePrice,@Memo)");
            // FlowId, UnitFactor, both prices, both quantities, SubAmt and SalePrice default to
            // "0". Text fields default to an empty string, and ProductDate defaults to null.
            // OldFlowId defaults to an empty string, unlike FlowId. Memo is the one value with no
            // default: a null Memo stays null, and a blank one is sent exactly as written.
            DbPars[] pars = new DbPars[] { 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@FlowId", Value=string.IsNullOrWhiteSpace(req.FlowId)?"0":req.FlowId},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo", Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@ItemId", Value=string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@ItemSubno", Value=string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@UnitNo", Value=string.IsNullOrWhiteSpace(req.UnitNo)?"":req.UnitNo},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@UnitFactor", Value=string.IsNullOrWhiteSpace(req.UnitFactor)?"0":req.UnitFactor},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OriginalPrice", Value=string.IsNullOrWhiteSpace(req.OriginalPrice)?"0":req.OriginalPrice},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OriginalQty", Value=string.IsNullOrWhiteSpace(req.OriginalQty)?"0":req.OriginalQty},
                   
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@ActuralPrice", Value=string.IsNullOrWhiteSpace(req.ActuralPrice)?"0":req.ActuralPrice},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@ActuralQty", Value=string.IsNullOrWhiteSpace(req.ActuralQty)?"0":req.ActuralQty},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SubAmt", Value=string.IsNullOrWhiteSpace(req.SubAmt)?"0":req.SubAmt}, 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OldFlowId", Value=string.IsNullOrWhiteSpace(req.OldFlowId)?"":req.OldFlowId}, 

                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@ProductDate", Value=string.IsNullOrWhiteSpace(req.ProductDate)?null:req.ProductDate}, 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SalePrice", Value=string.IsNullOrWhiteSpace(req.SalePrice)?"0":req.SalePrice}, 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Memo", Value=req.Memo}, 
                };

            // Returns the array itself rather than a copy, so a caller that edits Pamrs changes
            // what will be sent.
            return new TransResp() { CmdType = CommandType.Text, SqlStore = sb.ToString(), Pamrs = pars };
       
        }

        /// <summary>
        /// 插入订货配送（执行存储过程）  配送
        /// </summary>
        public ReturnModel<MaPrInsertTicketOrderResp> InsertTicketOrder(string sheetNo)
        {
            // Calls ma_pr_insert_ticket_order with @sheet_no and maps the outcome into
            // MaPrInsertTicketOrderResp. As in InsertTicket, blank input is sent as an empty
            // string.
            DbPars[] pars = new DbPars[] { 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@sheet_no", Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo},
            };

            return GetDBHelper().GetRM<MaPrInsertTicketOrderResp>("ma_pr_insert_ticket_order", pars);
        }

        /// <summary>
        /// 插入销退交易（执行存储过程）
        /// </summary>
        public ReturnModel<MaPrInsertTicketReturnResp> InsertTicketReturn(string sheetNo)
        {
            // Same pattern for ma_pr_insert_ticket_return, with the outcome mapped into
            // MaPrInsertTicketReturnResp.
            DbPars[] pars = new DbPars[] { 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@sheet_no", Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo},
            };

            return GetDBHelper().GetRM<MaPrInsertTicketReturnResp>("ma_pr_insert_ticket_return", pars);

        }
        /// <summary>
        /// 手动插入销退交易 退货主档 
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertSalesReturnMaster(MaTSalesReturnMasterReq req)
        {
            // Builds and executes in one step, using one fixed 16-column list for every product
            // code. Unlike the ticket master, it offers no TransResp for batching, and it never
            // writes SheetBrief or SheetReason.
            StringBuilder sb = new StringBuilder();
            // The embedded line breaks and padding are only whitespace inside the SQL text and do
            // not change the statement.
            sb.Append(" INSERT INTO  [ma_t_sales_return_master]\r\n" +
                       "                               ([Sheetno]\r\n" +
                       "                               ,[BranchId]\r\n" +
                       "                               ,[BranchIdDb]\r\n" +
                       "                               ,[VoucherNo]\r\n" +
                       "                               ,[CustNo]\r\n" +
                       "                               ,[SupNo]\r\n" +
                       "                               ,[OrderType]\r\n" +
                       "                               ,[Discount]\r\n" +
                       "                               ,[RealAmt]\r\n" +
                       "                               ,[PaidAmt]\r\n" +
                       "                               ,[OperId]\r\n" +
                       "                               ,[OperDate]\r\n" +
                       "                               ,[OrderMan]\r\n" +
                       "                               ,[TotalAmt]\r\n" +
                       "                               ,[Memo]\r\n" +
                       "                               ,[UpFlag])\r\n" +
                       "                         VALUES\r\n" +
                       "                               (@Sheetno \r\n" +
                       "                               ,@BranchId \r\n" +
                       "                               ,@BranchIdDb \r\n" +
                       "                               ,@VoucherNo \r\n" +
                       "                               ,@CustNo \r\n" +
                       "                               ,@SupNo \r\n" +
                       "                               ,@OrderType \r\n" +
                       "                               ,@Discount \r\n" +
                       "                               ,@RealAmt \r\n" +
                       "                               ,@PaidAmt \r\n" +
                       "                               ,@OperId \r\n" +
                       "                               ,@OperDate \r\n" +
                       "                               ,@OrderMan  \r\n" +
                       "                               ,@TotalAmt \r\n" +
                       "                               ,@Memo \r\n" +
                       "                               ,@UpFlag )  \r\n" +
                       "                    ");

            // Names and defaults mirror the ticket master: text becomes an empty string, the four
            // amounts become "0", and OperDate becomes null. A fixed array is enough because
            // nothing appends to it.
            DbPars[] pars = new DbPars[] { 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Sheetno", Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@BranchId", Value=string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@BranchIdDb", Value=string.IsNullOrWhiteSpace(req.BranchIdDb)?"":req.BranchIdDb},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@VoucherNo", Value=string.IsNullOrWhiteSpace(req.VoucherNo)?"":req.VoucherNo},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@CustNo", Value=string.IsNullOrWhiteSpace(req.CustNo)?"":req.CustNo},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SupNo", Value=string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo},                    
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OrderType", Value=string.IsNullOrWhiteSpace(req.OrderType)?"":req.OrderType},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Discount", Value=string.IsNullOrWhiteSpace(req.Discount)?"0":req.Discount},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@RealAmt", Value=string.IsNullOrWhiteSpace(req.RealAmt)?"0":req.RealAmt},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@PaidAmt", Value=string.IsNullOrWhiteSpace(req.PaidAmt)?"0":req.PaidAmt},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OperId", Value=string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OperDate", Value=string.IsNullOrWhiteSpace(req.OperDate)?null:req.OperDate},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OrderMan", Value=string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@TotalAmt", Value=string.IsNullOrWhiteSpace(req.TotalAmt)?"0":req.TotalAmt},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Memo", Value=string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@UpFlag", Value=string.IsNullOrWhiteSpace(req.UpFlag)?"":req.UpFlag}
                };

            // The outcome comes back from ProcessRM as a ReturnModel<string>, the same type the
            // other plain-SQL inserts return.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);

        }

        /// <summary>
        /// 手动插入销退交易  退货明细  
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertSalesReturnDetail(MaTSalesReturnDetailReq req)
        {
            // Column list and defaults match the sales detail insert, but the target is
            // ma_t_sales_return_detail. It runs at once instead of being returned as a TransResp.
            StringBuilder sb = new StringBuilder();
            sb.Append("INSERT INTO ma_t_sales_return_detail (FlowId,[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[OriginalPrice],[OriginalQty]\r\n" +
                       "                       ,[ActuralPrice],[ActuralQty],[SubAmt],[OldFlowId],[ProductDate],[SalePrice],[Memo])\r\n" +
                       "                 VALUES(@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@OriginalPrice,@OriginalQty \r\n" +
                       "                       ,@ActuralPrice,@ActuralQty,@SubAmt,@OldFlowId,@ProductDate,@SalePrice,@Memo)");
            // As in the sales detail, Memo has no default, ProductDate falls back to null and the
            // numeric fields fall back to "0".
            DbPars[] pars = new DbPars[] { 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@FlowId", Value=string.IsNullOrWhiteSpace(req.FlowId)?"0":req.FlowId},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo", Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@ItemId", Value=string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@ItemSubno", Value=string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@UnitNo", Value=string.IsNullOrWhiteSpace(req.UnitNo)?"":req.UnitNo},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@UnitFactor", Value=string.IsNullOrWhiteSpace(req.UnitFactor)?"0":req.UnitFactor},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OriginalPrice", Value=string.IsNullOrWhiteSpace(req.OriginalPrice)?"0":req.OriginalPrice},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OriginalQty", Value=string.IsNullOrWhiteSpace(req.OriginalQty)?"0":req.OriginalQty},

                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@ActuralPrice", Value=string.IsNullOrWhiteSpace(req.ActuralPrice)?"0":req.ActuralPrice},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@ActuralQty", Value=string.IsNullOrWhiteSpace(req.ActuralQty)?"0":req.ActuralQty},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SubAmt", Value=string.IsNullOrWhiteSpace(req.SubAmt)?"0":req.SubAmt}, 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@OldFlowId", Value=string.IsNullOrWhiteSpace(req.OldFlowId)?"":req.OldFlowId}, 

                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@ProductDate", Value=string.IsNullOrWhiteSpace(req.ProductDate)?null:req.ProductDate},                    
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SalePrice", Value=string.IsNullOrWhiteSpace(req.SalePrice)?"0":req.SalePrice}, 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Memo", Value=req.Memo}, 
                };

            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);

        }

        /// <summary>
        /// 外卖订单主档
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertXQWMOrderMaster(wm_t_temp_master req)
        {
            // The base statement writes 29 columns. Every value is copied from the request as is,
            // with no blank-to-default step, so nulls in the request reach the helper unchanged.
            string sql = @"insert into wm_t_temp_master(actPlatformFee,actShopFee,caution,createDate,distance,id,isThirdShipping,originalPrice,packingFee,packingNum,payType,platformServiceFee,recipientAddress,recipientName,recipientPhone,serialNumber,shippingFee,shopReceiptAmount,specifiedDeliveryTime,status,thirdDaySeq,thirdOrderId,Total,wmCode,Sheet_status,hasInvoiced,taxerId,invoiceTitle,item_sprice)values(@actPlatformFee,@actShopFee,@caution,@createDate,@distance,@id,@isThirdShipping,@originalPrice,@packingFee,@packingNum,@payType,@platformServiceFee,@recipientAddress,@recipientName,@recipientPhone,@serialNumber,@shippingFee,@shopReceiptAmount,@specifiedDeliveryTime,@status,@thirdDaySeq,@thirdOrderId,@Total,@wmCode,@Sheet_status,@hasInvoiced,@taxerId,@invoiceTitle,@item_sprice)";

            // Six parameters are declared with size 8000 rather than 500: packingNum,
            // recipientAddress, Sheet_status, hasInvoiced, invoiceTitle and item_sprice. A List is
            // used so the product-code branch below can append @wmName.
            List<DbPars> pars = new List<DbPars>() { 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@actPlatformFee", Value=req.actPlatformFee},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@actShopFee", Value=req.actShopFee},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@caution", Value=req.caution},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@createDate", Value=req.createDate},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@distance", Value=req.distance},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@id", Value=req.id},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@isThirdShipping", Value=req.isThirdShipping}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@originalPrice", Value=req.originalPrice}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@packingFee", Value=req.packingFee}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 8000, ParameterName="@packingNum", Value=req.packingNum}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@payType", Value=req.payType}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@platformServiceFee", Value=req.platformServiceFee}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 8000, ParameterName="@recipientAddress", Value=req.recipientAddress}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@recipientName", Value=req.recipientName}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@recipientPhone", Value=req.recipientPhone}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@serialNumber", Value=req.serialNumber}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@shippingFee", Value=req.shippingFee}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@shopReceiptAmount", Value=req.shopReceiptAmount}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@specifiedDeliveryTime", Value=req.specifiedDeliveryTime},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@status", Value=req.status},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@thirdDaySeq", Value=req.thirdDaySeq},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@thirdOrderId", Value=req.thirdOrderId},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Total", Value=req.Total},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@wmCode", Value=req.wmCode},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 8000, ParameterName="@Sheet_status", Value=req.Sheet_status},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 8000, ParameterName="@hasInvoiced", Value=req.hasInvoiced},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@taxerId", Value=req.taxerId}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 8000, ParameterName="@invoiceTitle", Value=req.invoiceTitle}, 
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 8000, ParameterName="@item_sprice", Value=req.item_sprice}
                };

            // Only product code "4" adds the wmName column; this is a plain equality check, so no
            // other code reaches the branch.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "4")
            {
                // Replaces the whole statement rather than editing it, so its first 29 columns
                // must stay in step with the base statement above. The new text adds only wmName,
                // for 30 columns.
                sql = @"insert into wm_t_temp_master(actPlatformFee,actShopFee,caution,createDate,distance,id,isThirdShipping,originalPrice,packingFee,packingNum,payType,platformServiceFee,recipientAddress,recipientName,recipientPhone,serialNumber,shippingFee,shopReceiptAmount,specifiedDeliveryTime,status,thirdDaySeq,thirdOrderId,Total,wmCode,Sheet_status,hasInvoiced,taxerId,invoiceTitle,item_sprice,wmName)values(@actPlatformFee,@actShopFee,@caution,@createDate,@distance,@id,@isThirdShipping,@originalPrice,@packingFee,@packingNum,@payType,@platformServiceFee,@recipientAddress,@recipientName,@recipientPhone,@serialNumber,@shippingFee,@shopReceiptAmount,@specifiedDeliveryTime,@status,@thirdDaySeq,@thirdOrderId,@Total,@wmCode,@Sheet_status,@hasInvoiced,@taxerId,@invoiceTitle,@item_sprice,@wmName)";
                // Like the other takeaway fields, wmName is copied without a default.
                pars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@wmName", Value = req.wmName });
            }

            // pars becomes an array only here, after the optional append, so the array holds 29 or
            // 30 entries to match the chosen statement.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sql, pars.ToArray());

        }


        /// <summary>
        /// 外卖订单明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertXQWMOrderDetail(wm_t_temp_detail req)
        {
            // Inserts one takeaway line through the private builder.
            // GetRefundPartXQWMOrderTransResp reuses the same builder, so a change to the detail
            // columns affects both paths.
            TransResp transResp = GetInsertXQWMOrderDetailTransResp(req);
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, transResp.SqlStore, transResp.Pamrs);

        }
        /// <summary>
        /// 外卖订单明细
        /// </summary>
        private TransResp GetInsertXQWMOrderDetailTransResp(wm_t_temp_detail req)
        {
            // Eleven columns, fixed for every product code, with values copied unchanged from the
            // request.
            string sql = @"insert into wm_t_temp_detail(Id,appFoodCode,boxNum,boxPrice,cartId,foodName,foodProperty,price,Quantity,Spec,unit)values(@Id,@appFoodCode,@boxNum,@boxPrice,@cartId,@foodName,@foodProperty,@price,@Quantity,@Spec,@unit)";

            // Only Spec is sized 8000; every other value uses 500.
            DbPars[] pars = new DbPars[]{           
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Id", Value=req.Id},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@appFoodCode", Value=req.appFoodCode},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@boxNum", Value=req.boxNum},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@boxPrice", Value=req.boxPrice},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@cartId", Value=req.cartId},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@foodName", Value=req.foodName},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@foodProperty", Value=req.foodProperty},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@price", Value=req.price},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Quantity", Value=req.Quantity},

                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 8000, ParameterName="@Spec", Value=req.Spec},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@unit", Value=req.unit}
                };

            // Returned as a Text command without being run, so the refund builder can place detail
            // inserts inside its list.
            return new TransResp() { CmdType = CommandType.Text, SqlStore = sql, Pamrs = pars };
        }


        /// <summary>
        /// Runs ma_wm_pr_insert_flow at once with the seven pass-through arguments. Unlike the
        /// other methods, it goes to DBHelper.Instance with DbModelType.SqlServer and an empty
        /// final argument instead of GetDBHelper(). It returns void, so the caller gets no
        /// ReturnModel from this call.
        /// </summary>
        public void PushXQWMOrder(string Oper_id, string Batch_no, string cash_no, string Pay_way, string Branch_no, string Id, string Type)
        {
            TransResp transResp = GetPushXQWMOrderTransResp(Oper_id, Batch_no, cash_no, Pay_way, Branch_no, Id, Type);

            DBHelper.Instance.ProcessRM(ProcessRMType.SqlStore, transResp.SqlStore, transResp.Pamrs, DbModelType.SqlServer, "");
        }
        /// <summary>
        /// 外卖订单推送
        /// </summary>
        private TransResp GetPushXQWMOrderTransResp(string Oper_id, string Batch_no, string cash_no, string Pay_way, string Branch_no, string Id, string Type)
        {
            // All seven values are sent as given, including nulls; none is defaulted or trimmed.
            DbPars[] pars = new DbPars[]{           
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Oper_id", Value=Oper_id},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Batch_no", Value=Batch_no},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@cash_no", Value=cash_no},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Pay_way", Value=Pay_way},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Branch_no", Value=Branch_no},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Id", Value=Id},
                  new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Type", Value=Type},
                 
                };

            // CmdType is StoredProcedure, so SqlStore holds a procedure name rather than SQL text.
            // GetRefundAllXQWMOrderTransResp reuses this builder for its last step.
            return new TransResp() { CmdType = CommandType.StoredProcedure, SqlStore = "ma_wm_pr_insert_flow", Pamrs = pars };
        }

        /// <summary>
        /// 外卖部分退款
        /// </summary>
        /// <returns></returns>
        public List<TransResp> GetRefundPartXQWMOrderTransResp(InsertXQWMOrderReq req)
        {
            // Builds, without running, an ordered list for a partial refund. The steps are: update
            // the master totals, insert any detail lines, set the order status, then call
            // ma_wm_pr_insert_flow_part. req.Master is dereferenced on the first step, so it must
            // not be null.
            List<TransResp> resp = new List<TransResp>();
            //主档
            string sql = @"update wm_t_temp_master set total=@total,shopReceiptAmount=@shopReceiptAmount where id=@id";
            // Only total and shopReceiptAmount change, matched on the master id; other master
            // columns keep their stored values.
            DbPars[] pars = new DbPars[]{ 
             new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@total", Value=req.Master.Total},
             new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@shopReceiptAmount", Value=req.Master.shopReceiptAmount},
             new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@id", Value=req.Master.id}};

            resp.Add(new TransResp() { CmdType = CommandType.Text, SqlStore = sql, Pamrs = pars });
            //明细
            if (req.Detail != null && req.Detail.Count > 0)
            {
                // Each detail line gets its own insert from the same builder InsertXQWMOrderDetail
                // uses. The guard above lets a null or empty Detail skip this step without error.
                foreach (var d in req.Detail)
                {
                    resp.Add(GetInsertXQWMOrderDetailTransResp(d));
                }
            }
            //修改外卖状态
            DbPars[] par = new DbPars[]{           
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo", Value=req.Master.id},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Status", Value="11"}
                   };
            // The status is the fixed literal "11", keyed by the master id passed as @SheetNo. The
            // same call and value appear in the full-refund list.
            resp.Add(new TransResp() { CmdType = CommandType.StoredProcedure, SqlStore = "ma_wm_Pr_set_orderstatuss", Pamrs = par });

            //插入单据
            DbPars[] paraMS = new DbPars[]{           
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Oper_id", Value=req.Oper_id},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Batch_no", Value=req.Batch_no},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@cash_no", Value=req.cash_no},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Pay_way", Value=req.Pay_way},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Branch_no", Value=req.Branch_no},
                    new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Id", Value=req.Master.id},
                  new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Type", Value=req.Type}
                 
                };

            // The parameters match those of GetPushXQWMOrderTransResp, but the procedure is
            // ma_wm_pr_insert_flow_part, and Id comes from req.Master.id rather than a separate
            // field.
            resp.Add(new TransResp() { CmdType = CommandType.StoredProcedure, SqlStore = "ma_wm_pr_insert_flow_part", Pamrs = paraMS });

            // With two detail lines the list holds five entries: the update, two detail inserts,
            // the status call and the flow call. With Detail null or empty it holds three.
            return resp;
        }


        /// <summary>
        /// 外卖全部退款
        /// </summary>
        /// <returns></returns> 
        public List<TransResp> GetRefundAllXQWMOrderTransResp(InsertXQWMOrderReq req)
        {
            // A full refund updates no master totals and inserts no detail rows. The list holds
            // exactly two entries: the status call with "11", then the ma_wm_pr_insert_flow call
            // built by GetPushXQWMOrderTransResp.
            List<TransResp> resp = new List<TransResp>();
            //修改外卖状态
            DbPars[] pars = new DbPars[]{           
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo", Value=req.Master.id},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Status", Value="11"}
                   };
            // The status entry comes first, so a caller that runs the entries in list order sets
            // the status before the flow call.
            resp.Add(new TransResp() { CmdType = CommandType.StoredProcedure, SqlStore = "ma_wm_Pr_set_orderstatuss", Pamrs = pars });

            //插入单据
            resp.Add(GetPushXQWMOrderTransResp(req.Oper_id, req.Batch_no, req.cash_no, req.Pay_way, req.Branch_no, req.Master.id, req.Type));

            return resp;
        }

        /// <summary>
        /// 查询外卖订单状态
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public ReturnModel<CheckXQWMOrderResp> CheckXQWMOrderStatus(string sheetNo, string type)
        {
            // sheetNo and type are passed as given, with no blank-to-default step, unlike the
            // ticket procedures. The outcome of ma_wm_Pr_get_orderstatuss is mapped into
            // CheckXQWMOrderResp.
            DbPars[] pars = new DbPars[] { 
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@SheetNo", Value=sheetNo},
                   new DbPars(){SqlDbType= SqlDbType.VarChar, Size = 500, ParameterName="@Type", Value=type}                   
            };

            return GetDBHelper().GetRM<CheckXQWMOrderResp>("ma_wm_Pr_get_orderstatuss", pars);
        }
    }



    /// <summary>
    /// 默认票务实现
    /// </summary>
    public partial class TicketDefaultDI : AbsTicketDI
    {

    }

}
