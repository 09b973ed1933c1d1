/*
 * Runs SQL Server deletes and inserts against a customer's database, identified by the custId each
 * method receives. Delete and Delete2 remove every row of a caller-named table for one sheet
 * number. They differ only in the column they match: SheetNo for Delete, sheet_no for Delete2.
 * InsertMaster writes one sales ticket master row and InsertDetail writes one detail row. Each
 * method binds its values as VarChar parameters and returns the ReturnModel<string> from
 * DBHelper.Instance.ProcessRM. The class keeps no state, so its methods can be called in any
 * order.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace JalvaRen.Middleware.Data.MerchantAssistant
{
    public class BaseDI
    {
        /// <summary>
        /// The table name has to be concatenated into the SQL, so it is checked against a pattern
        /// first; the sheet number is bound as a parameter.
        /// </summary>
        public ReturnModel<string> Delete(string sheetNo, string tableName, string custId)
        {
            // result is only used on the failure path, where it is handed to ResultException; a
            // successful call returns ProcessRM's own model instead.
            var result = new ReturnModel<string>();
            result.Data = "";
            var sqlBuilder = new StringBuilder();
            try
            {
                // Rejecting blank values keeps a call from deleting every row whose SheetNo is
                // empty.
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    throw new Exception("sheetNo单号不能为空");
                }
                // The pattern allows only word characters, dots and square brackets, so
                // "dbo.[ma_t_x]" passes, while a name containing a space, quote, semicolon or
                // hyphen throws. A null or empty tableName skips this check.
                if (!string.IsNullOrEmpty(tableName) && !Regex.IsMatch(tableName, @"^[\w\.\[\]]+$"))
                {
                    throw new Exception("tableName的值不合法");
                }
                // "where 1=1" lets the real condition be appended with a leading "and". For
                // tableName "ma_t_sales_ticket_detail" the text becomes "delete from
                // ma_t_sales_ticket_detail where 1=1 and SheetNo=@sheet_no".
                sqlBuilder.Append("delete from   " + tableName);
                sqlBuilder.Append(" where 1=1 ");
                sqlBuilder.Append("and SheetNo=@sheet_no");
                var sqlParams = new DbPars[] {
                    new DbPars{
                        SqlDbType= System.Data.SqlDbType.VarChar,
                        Size=500,
                        ParameterName="@sheet_no",
                        Value=sheetNo
                    }
                    };
                // The log entry is written before the statement runs, so it is recorded even if
                // the delete then fails.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BaseDAL Delete :", "delete ,sheet_no:" + sheetNo + ", tablename:" + tableName);

                return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sqlBuilder.ToString(), sqlParams, DbModelType.SqlServer,custId);
            }
            catch (Exception ex)
            {
                // Validation exceptions land here too, and in that case sqlBuilder is still empty.
                // The failure is passed to ResultException with the class and method name, then
                // rethrown so the caller still sees it.
                DBHelper.Instance.ResultException(ref result, sqlBuilder.ToString(), ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                throw ex;
            }

        }


        /// <summary>
        /// Same flow as Delete, but the match is on the sheet_no column, for tables that name it
        /// that way.
        /// </summary>
        public ReturnModel<string> Delete2(string sheetNo, string tableName, string custid)
        {
            var result = new ReturnModel<string>();
            result.Data = "";
            var sqlBuilder = new StringBuilder();
            try
            {
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    throw new Exception("sheetNo单号不能为空");
                }
                if (!string.IsNullOrEmpty(tableName) && !Regex.IsMatch(tableName, @"^[\w\.\[\]]+$"))
                {
                    throw new Exception("tableName的值不合法");
                }
                sqlBuilder.Append("delete from   " + tableName);
                sqlBuilder.Append(" where 1=1 ");
                sqlBuilder.Append("and sheet_no=@sheet_no");
                var sqlParams = new DbPars[] {
                    new DbPars{
                        SqlDbType= System.Data.SqlDbType.VarChar,
                        Size=500,
                        ParameterName="@sheet_no",
                        Value=sheetNo
                    }
                    };
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BaseDAL Delete :", "delete ,sheet_no:" + sheetNo + ", tablename:" + tableName);

                return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sqlBuilder.ToString(), sqlParams, DbModelType.SqlServer,custid);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, sqlBuilder.ToString(), ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                throw ex;
            }

        }

        /// <summary>
        /// Inserts one master row from sixteen properties of req, each sent as VarChar(500). Blank
        /// or whitespace values get defaults: "0" for Discount, RealAmt, PaidAmt and TotalAmt, null
        /// for OperDate, and "" for every other field. A null req fails on the first property read,
        /// and exceptions from ProcessRM reach the caller because nothing here catches them.
        /// </summary>
        public ReturnModel<string> InsertMaster(MaTSalesTicketMaster req,string custId){
			var sqlBuilder=new StringBuilder();
			// The column list and the VALUES list are matched by position, so a column added to
			// one list must be added at the same place in the other and given a parameter below.
			sqlBuilder.Append(@"INSERT INTO  [ma_t_sales_ticket_master]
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
			// Example: Discount "  " is sent as "0", Memo null as "", and a blank OperDate as
			// null, so the column gets no date text.
			var sqlParams = new DbPars[]{
			 new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@SheetNo",
				Value=string.IsNullOrWhiteSpace(req.SheetNo) ? "":req.SheetNo
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@BranchId",
				Value=string.IsNullOrWhiteSpace(req.BranchId) ? "":req.BranchId
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@BranchIdDb",
				Value=string.IsNullOrWhiteSpace(req.BranchIdDb) ? "":req.BranchIdDb
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@VoucherNo",
				Value=string.IsNullOrWhiteSpace(req.VoucherNo) ? "":req.VoucherNo
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@CustNo",
				Value=string.IsNullOrWhiteSpace(req.CustNo) ? "":req.CustNo
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@SupNo",
				Value=string.IsNullOrWhiteSpace(req.SupNo) ? "":req.SupNo
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@OrderType",
				Value=string.IsNullOrWhiteSpace(req.OrderType) ? "":req.OrderType
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@Discount",
				Value=string.IsNullOrWhiteSpace(req.Discount) ? "0":req.Discount
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@RealAmt",
				Value=string.IsNullOrWhiteSpace(req.RealAmt) ? "0":req.RealAmt
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@PaidAmt",
				Value=string.IsNullOrWhiteSpace(req.PaidAmt) ? "0":req.PaidAmt
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@OperId",
				Value=string.IsNullOrWhiteSpace(req.OperId) ? "":req.OperId
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@OperDate",
				Value=string.IsNullOrWhiteSpace(req.OperDate) ? null: req.OperDate
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@OrderMan",
				Value=string.IsNullOrWhiteSpace(req.OrderMan) ? "":req.OrderMan
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@TotalAmt",
				Value=string.IsNullOrWhiteSpace(req.TotalAmt) ? "0":req.TotalAmt
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@Memo",
				Value=string.IsNullOrWhiteSpace(req.Memo) ? "":req.Memo
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@UpFlag",
				Value=string.IsNullOrWhiteSpace(req.UpFlag) ? "":req.UpFlag
			}
            };
			// The customer id picks the target database inside ProcessRM; the returned model is
			// passed straight back.
			return DBHelper.Instance.ProcessRM(ProcessRMType.SQL,sqlBuilder.ToString(),sqlParams,DbModelType.SqlServer,custId);
		}

		/// <summary>
		/// Inserts one detail row from fourteen properties of req. Blank values become "0" for
		/// FlowId, UnitFactor, the two prices and two quantities, SubAmt and SalePrice; null for
		/// ProductDate; and "" for SheetNo, ItemId, ItemSubno, UnitNo and OldFlowId.
		/// </summary>
		public ReturnModel<string> InsertDetail(MaTSalesTicketDetail req,string custid){
			var sqlBuilder=new StringBuilder();
			sqlBuilder.Append(@"	 INSERT INTO  ma_t_sales_ticket_detail 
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
			// Example: an empty OriginalQty is sent as "0", so the row still gets a numeric text
			// value rather than an empty string.
			var sqlParams = new DbPars[]{
			  new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@FlowId",
				Value=string.IsNullOrWhiteSpace(req.FlowId) ? "0":req.FlowId
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@SheetNo",
				Value=string.IsNullOrWhiteSpace(req.SheetNo) ? "":req.SheetNo
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@ItemId",
				Value=string.IsNullOrWhiteSpace(req.ItemId) ? "":req.ItemId
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@ItemSubno",
				Value=string.IsNullOrWhiteSpace(req.ItemSubno) ? "":req.ItemSubno
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@UnitNo",
				Value=string.IsNullOrWhiteSpace(req.UnitNo) ? "":req.UnitNo
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@UnitFactor",
				Value=string.IsNullOrWhiteSpace(req.UnitFactor) ? "0":req.UnitFactor
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@OriginalPrice",
				Value=string.IsNullOrWhiteSpace(req.OriginalPrice) ? "0":req.OriginalPrice
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@OriginalQty",
				Value=string.IsNullOrWhiteSpace(req.OriginalQty) ? "0":req.OriginalQty
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@ActuralPrice",
				Value=string.IsNullOrWhiteSpace(req.ActuralPrice) ? "0":req.ActuralPrice
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@ActuralQty",
				Value=string.IsNullOrWhiteSpace(req.ActuralQty) ? "0":req.ActuralQty
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@SubAmt",
				Value=string.IsNullOrWhiteSpace(req.SubAmt) ? "0":req.SubAmt
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@OldFlowId",
				Value=string.IsNullOrWhiteSpace(req.OldFlowId) ? "":req.OldFlowId
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@ProductDate",
				Value=string.IsNullOrWhiteSpace(req.ProductDate) ? null:req.ProductDate
			},new DbPars{
                SqlDbType= System.Data.SqlDbType.VarChar,
				Size=500,
				ParameterName="@SalePrice",
				Value=string.IsNullOrWhiteSpace(req.SalePrice) ? "0":req.SalePrice
			}
            };
			// Like InsertMaster, this has no catch, so a database failure propagates to the
			// caller.
			return DBHelper.Instance.ProcessRM(ProcessRMType.SQL,sqlBuilder.ToString(),sqlParams,DbModelType.SqlServer,custid);
		}
    }
}
