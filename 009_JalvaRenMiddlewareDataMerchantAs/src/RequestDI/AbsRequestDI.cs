/*
 * Builds parameterised stored-procedure calls and INSERT statements for request sheets: master and
 * detail rows, approval, listing and item sums. Each one runs through the helper returned by
 * GetDBHelper. Create picks the subclass from the configured product code, and every method calls
 * GetDBHelper for its own query, so the subclass alone decides which database is used. Both
 * inserts also read the product code themselves to add extra columns. Every parameter is a VarChar
 * of size 500, so amounts, quantities and dates are sent as strings.
 */
using System.Data;
using System.Text;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.RequestDI
{
    public class AbsRequestDI : DeleteBaseDI
    {
        /// <summary>
        /// Only code 15 uses CustId, to reach a per-customer database. Any code with no case falls
        /// to RequestDefaultDI.
        /// </summary>
        public static AbsRequestDI Create(string CustId)
        {
            AbsRequestDI di = null;
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "15":
                    di = new RequestXWZXDI(CustId);
                    break;
                case "27":
                case "2":
                case "24":
                case "5":
                case "10":
                    di = new RequestYSZYDI();
                    break;
                    case "18":case "4": case "19": case "21": case "29":
                    di = new RequestProDI();
                    break;
                default:
                    di = new RequestDefaultDI();
                    break;
            }
            return di;
        }
        /// <summary>
        /// Blank or whitespace arguments are sent as empty strings rather than null, so the
        /// procedure always receives a value. For example, a SheetNo of "  " arrives as "".
        /// </summary>
        public ReturnModel<DataSet> GetRequestInfo(string SheetNo, string sheetType)
        {
            var dbpars = new DbPars[] { 
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@sheet_no", Value=string.IsNullOrWhiteSpace(SheetNo)?"":SheetNo},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@sheet_type", Value=string.IsNullOrWhiteSpace(sheetType)?"":sheetType}
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_request_info", dbpars);
        }

        /// <summary>
        /// Applies the same blank-to-empty rule as GetRequestInfo to the date range and the
        /// operator.
        /// </summary>
        public ReturnModel<DataSet> GetRequestOriList(string beginDate, string endDate, string operId)
        {
            var dbpars = new DbPars[] { 
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@begin_date", Value=string.IsNullOrWhiteSpace(beginDate)?"":beginDate},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@end_date", Value=string.IsNullOrWhiteSpace(endDate)?"":endDate},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@OperId", Value=string.IsNullOrWhiteSpace(operId)?"":operId}
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_request_orilist", dbpars);
        }
        /// <summary>
        /// Unlike the other calls, this one goes through GetRM, which takes the procedure name and
        /// is typed to MaPrInsertRequestResp instead of a DataSet or a string.
        /// </summary>
        public ReturnModel<MaPrInsertRequestResp> InsertRequest(string sheetNo)
        {
            DbPars[] dbpars = new DbPars[] { 
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@sheet_no", Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo}
            };
            return GetDBHelper().GetRM<MaPrInsertRequestResp>("ma_pr_insert_request", dbpars);
        }

        /// <summary>
        /// Values are bound as parameters rather than written into the SQL text. Blank fields get a
        /// default by kind: text becomes "", discount and amounts become "0", and OperDate becomes
        /// null instead of "". For example, Discount "" is sent as "0", OperDate " " as null, and
        /// Memo null as "".
        /// </summary>
        public ReturnModel<string> InsertRequestMaster(MaTRequestMasterReq req)
        {
            var sb = new StringBuilder();
            sb.Append("INSERT INTO  ma_t_request_master ([Sheetno],[BranchId],[BranchIdDb],[VoucherNo],[CustNo],[SupNo],[OrderType],[Discount],[RealAmt],[PaidAmt],[OperId],[OperDate],[OrderMan],[TotalAmt],[Memo],[UpFlag])")
                .Append(" VALUES(@Sheetno,@BranchId,@BranchIdDb,@VoucherNo,@CustNo,@SupNo,@OrderType,@Discount,@RealAmt,@PaidAmt,@OperId,@OperDate,@OrderMan,@TotalAmt,@Memo,@UpFlag) ");
            // The list is built for the base statement first. The code-18 branch below appends to
            // it, so both statements share these sixteen parameters.
            var plist = new System.Collections.Generic.List<DbPars>
                {
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@Sheetno", Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@BranchId", Value=string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@BranchIdDb", Value=string.IsNullOrWhiteSpace(req.BranchIdDb)?"":req.BranchIdDb},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@VoucherNo", Value=string.IsNullOrWhiteSpace(req.VoucherNo)?"":req.VoucherNo},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@CustNo", Value=string.IsNullOrWhiteSpace(req.CustNo)?"":req.CustNo},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@SupNo", Value=string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@OrderType", Value=string.IsNullOrWhiteSpace(req.OrderType)?"":req.OrderType},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@Discount", Value=string.IsNullOrWhiteSpace(req.Discount)?"0":req.Discount},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@RealAmt", Value=string.IsNullOrWhiteSpace(req.RealAmt)?"0":req.RealAmt},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@PaidAmt", Value=string.IsNullOrWhiteSpace(req.PaidAmt)?"0":req.PaidAmt},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@OperId", Value=string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@OperDate", Value=string.IsNullOrWhiteSpace(req.OperDate)?null:req.OperDate},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@OrderMan", Value=string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@TotalAmt", Value=string.IsNullOrWhiteSpace(req.TotalAmt)?"0":req.TotalAmt},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@Memo", Value=string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@UpFlag", Value=string.IsNullOrWhiteSpace(req.UpFlag)?"":req.UpFlag}
                };
            // Only product code 18 writes TemplateId. The builder must be cleared before the wider
            // statement is appended, or the two INSERT texts would run together.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18")
            {
                sb.Clear();
                sb.Append("INSERT INTO  ma_t_request_master ([Sheetno],[BranchId],[BranchIdDb],[VoucherNo],[CustNo],[SupNo],[OrderType],[Discount],[RealAmt],[PaidAmt],[OperId],[OperDate],[OrderMan],[TotalAmt],[Memo],[UpFlag],[TemplateId])")
                .Append(" VALUES(@Sheetno,@BranchId,@BranchIdDb,@VoucherNo,@CustNo,@SupNo,@OrderType,@Discount,@RealAmt,@PaidAmt,@OperId,@OperDate,@OrderMan,@TotalAmt,@Memo,@UpFlag,@TemplateId)");

                // TemplateId is passed as given, with no blank substitution.
                plist.Add(new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@TemplateId", Value = req.TemplateId });
            }
            // ProcessRMType.SQL passes sb as literal SQL text, whereas the stored-procedure calls
            // pass a procedure name with SqlStore.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sb.ToString(), plist.ToArray());
        }
        /// <summary>
        /// Follows the same scheme as InsertRequestMaster for one detail row. A blank FlowId or
        /// numeric field becomes "0", a blank ProductDate becomes null, and other blank text
        /// becomes "". Memo, unlike in the master insert, is passed as is, so null stays null.
        /// </summary>
        public ReturnModel<string> InsertRequestDetail(MaTRequestDetailReq req)
        {
            var sb = new StringBuilder();
            sb.Append("INSERT INTO ma_t_request_detail(FlowId,[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[OriginalPrice],[OriginalQty],[ActuralPrice],[ActuralQty],[SubAmt],[OldFlowId],[ProductDate],[SalePrice],[Memo] )")
                .Append(@"VALUES(@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@OriginalPrice,@OriginalQty,@ActuralPrice,@ActuralQty,@SubAmt,@OldFlowId,@ProductDate,@SalePrice,@Memo)");

            var plist = new System.Collections.Generic.List<DbPars>
            {    
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@FlowId", Value=string.IsNullOrWhiteSpace(req.FlowId)?"0":req.FlowId},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@SheetNo", Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@ItemId", Value=string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@ItemSubno", Value=string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@UnitNo", Value=string.IsNullOrWhiteSpace(req.UnitNo)?"":req.UnitNo},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@UnitFactor", Value=string.IsNullOrWhiteSpace(req.UnitFactor)?"0":req.UnitFactor},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@OriginalPrice", Value=string.IsNullOrWhiteSpace(req.OriginalPrice)?"0":req.OriginalPrice},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@OriginalQty", Value=string.IsNullOrWhiteSpace(req.OriginalQty)?"0":req.OriginalQty},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@ActuralPrice", Value=string.IsNullOrWhiteSpace(req.ActuralPrice)?"0":req.ActuralPrice},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@ActuralQty", Value=string.IsNullOrWhiteSpace(req.ActuralQty)?"0":req.ActuralQty},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@SubAmt", Value=string.IsNullOrWhiteSpace(req.SubAmt)?"0":req.SubAmt},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@OldFlowId", Value=string.IsNullOrWhiteSpace(req.OldFlowId)?"":req.OldFlowId},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@ProductDate", Value=string.IsNullOrWhiteSpace(req.ProductDate)?null:req.ProductDate},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@SalePrice", Value=string.IsNullOrWhiteSpace(req.SalePrice)?"0":req.SalePrice},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@Memo", Value=req.Memo}
            };
            // Wrapping the code in commas makes this an exact match against the list. Code "1"
            // gives ",1,", which is not found, whereas a plain Contains("1") would match inside
            // "19". Codes 18 and 29 are routed to RequestProDI by Create but are not in this list,
            // so they insert without PsSpec and Pcs.
            if (",4,19,21,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
            {
                // Clearing is needed for the same reason as in the master insert, because the
                // wider statement replaces the base text rather than extending it.
                sb.Clear();
                sb.Append("INSERT INTO ma_t_request_detail(FlowId,[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[OriginalPrice],[OriginalQty],[ActuralPrice],[ActuralQty],[SubAmt],[OldFlowId],[ProductDate],[SalePrice],[Memo],[PsSpec],[Pcs])")
                .Append(@"VALUES(@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@OriginalPrice,@OriginalQty,@ActuralPrice,@ActuralQty,@SubAmt,@OldFlowId,@ProductDate,@SalePrice,@Memo,@PsSpec,@Pcs)");

                // PsSpec and Pcs are sent as given, without defaults.
                plist.Add(new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PsSpec", Value = req.PsSpec });
                plist.Add(new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Pcs", Value = req.Pcs });
            }

            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sb.ToString(), plist.ToArray());
        }
        /// <summary>
        /// Subclasses may override this. Here blank arguments become "", and the
        /// ma_pr_approve_request procedure runs through ProcessRM, with its outcome returned as a
        /// string model.
        /// </summary>
        public virtual ReturnModel<string> ApproveRequest(string operId, string sheetNo)
        {
            DbPars[] dbpars = new DbPars[] { 
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@OperId", Value=(string.IsNullOrWhiteSpace(operId)?"":operId)},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@SheetNo", Value=(string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo)}
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_request", dbpars);
        }
        /// <summary>
        /// Request fields go to the procedure unchanged, with no blank-to-empty substitution, so
        /// null members stay null in the parameter values.
        /// </summary>
        public virtual ReturnModel<DataSet> GetRequestItemSum(GetRequestItemSumReq req)
        {
            var dbpars = new DbPars[] { 
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@begin_date", Value=req.BeginDate},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@end_date", Value=req.EndDate},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@branchid", Value=req.BranchId},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@supid", Value=req.SupId},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@itemid", Value=req.ItemId},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@itemsubno", Value=req.ItemSubNo}
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_request_itemsum", dbpars);
        }
        /// <summary>
        /// Like GetRequestItemSum, the four filters are passed through unchanged.
        /// </summary>
        public virtual ReturnModel<DataSet> GetRequestList(MaPrGetRequestListReq req)
        {
            var dbpars = new DbPars[] { 
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@begin_date", Value=req.BeginDate},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@end_date", Value=req.EndDate},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@OperId", Value=req.OperId},
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@BranchNo", Value=req.BranchNo}
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_request_list", dbpars);
        }
    }

    /// <summary>
    /// Fallback for every product code that Create does not list; it queries through the default
    /// helper.
    /// </summary>
    public class RequestDefaultDI : AbsRequestDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Used for product code 15, where CustId chooses the connection.
    /// </summary>
    public class RequestXWZXDI : AbsRequestDI
    {
        public string CustId { get;  set; }
        public RequestXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        /// <summary>
        /// The connection string is looked up from CustId on every call, since each method calls
        /// GetDBHelper for its own query.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
