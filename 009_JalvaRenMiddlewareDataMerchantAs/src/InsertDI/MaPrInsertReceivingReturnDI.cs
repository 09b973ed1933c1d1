/*
 * Writes receiving-return data through the shared DBHelper singleton, always on SqlServer with the
 * caller's custid. Process sends a sheet number to ma_pr_insert_receiving_return and returns a
 * ReturnModel<MaPrInsertReceivingReturnResp>. InsertMaster and InsertDetail run fixed
 * parameterized INSERT statements into ma_t_receiving_return_master and
 * ma_t_receiving_return_detail, one row per call. Each request property is read as a string and
 * sent as a VarChar(500) parameter, with blanks replaced by "", "0" or null depending on the
 * field. Apart from the lazily built instance there is no shared state, and no order between the
 * calls is enforced here.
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
    /// Data-access class on BaseDI used through the static Instance. Because it declares no
    /// constructor, a public parameterless one still exists.
    /// </summary>
    public class MaPrInsertReceivingReturnDI : BaseDI
    {
        /// <summary>
        /// Holds the single object handed out by Instance. It is assigned only inside that getter,
        /// on the first read that finds it null.
        /// </summary>
        private static MaPrInsertReceivingReturnDI instanse;
        public static MaPrInsertReceivingReturnDI Instance
        {
            get
            {
                // Creation happens on the first access only, and every later access reuses the
                // object. Fields added to this class would thus be shared across all callers.
                if (instanse == null)
                {
                    instanse = new MaPrInsertReceivingReturnDI();
                }
                return instanse;
            }
        }
        public ReturnModel<MaPrInsertReceivingReturnResp> Process(string sheetNo, string custid)
        {
            // Blank input, meaning null, "" or whitespace only, is sent as "". Other values pass
            // through untrimmed, so "R7 " is sent with its trailing space.
            DbPars[] pars ={
                    new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@sheet_no" ,Value= string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo}
                };
            // The routine name is a literal string, and it reaches the database with SqlServer and
            // custid without any local check.
            return DBHelper.Instance.GetRM<MaPrInsertReceivingReturnResp>("ma_pr_insert_receiving_return", pars, DbModelType.SqlServer, custid);
        }
        /// <summary>
        /// Inserts one return header row into the database chosen by custid, like its lines; the
        /// header and its lines are never written in one transaction.
        /// </summary>
        public ReturnModel<string> InsertMaster(MaPrInsertReceivingReturnMasterReq req, string custid)
        {
            // Only placeholders appear in this text. All request data travels through the pars
            // array, never through string concatenation into sberr.
            StringBuilder sberr = new StringBuilder();
            // The 16 column names match the 16 placeholders by position. Any change to one list
            // needs the same change in the other and a matching DbPars entry.
            sberr.Append(@"
                            INSERT INTO  ma_t_receiving_return_master 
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
            // All sixteen values are VarChar size 500 strings, even amounts and the date. Blank
            // Discount, RealAmt, PaidAmt and TotalAmt become "0", blank OperDate becomes null, and
            // other blank fields become "". For example, PaidAmt null with Memo "  " sends "0" and
            // "". Reading req.SheetNo on a null req throws NullReferenceException before any
            // database work.
            DbPars[] pars ={
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@Sheetno" ,Value= string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@BranchId" ,Value= string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@BranchIdDb" ,Value= string.IsNullOrWhiteSpace(req.BranchIdDb)?"":req.BranchIdDb},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@VoucherNo" ,Value= string.IsNullOrWhiteSpace(req.VoucherNo)?"":req.VoucherNo},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@CustNo" ,Value= string.IsNullOrWhiteSpace(req.CustNo)?"":req.CustNo},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@SupNo" ,Value= string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@OrderType" ,Value= string.IsNullOrWhiteSpace(req.OrderType)?"":req.OrderType},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@Discount" ,Value= string.IsNullOrWhiteSpace(req.Discount)?"0":req.Discount},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@RealAmt" ,Value= string.IsNullOrWhiteSpace(req.RealAmt)?"0":req.RealAmt},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@PaidAmt" ,Value= string.IsNullOrWhiteSpace(req.PaidAmt)?"0":req.PaidAmt},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@OperId" ,Value= string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@OperDate" ,Value= string.IsNullOrWhiteSpace(req.OperDate)?null:req.OperDate},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@OrderMan" ,Value= string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@TotalAmt" ,Value= string.IsNullOrWhiteSpace(req.TotalAmt)?"0":req.TotalAmt},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@Memo" ,Value= string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@UpFlag" ,Value= string.IsNullOrWhiteSpace(req.UpFlag)?"":req.UpFlag}
                            };
            // custid picks the customer database, the same one Process and InsertDetail use.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sberr.ToString(), pars, DbModelType.SqlServer, custid);
        }
        /// <summary>
        /// Inserts one return line into ma_t_receiving_return_detail with the same blank-to-default
        /// pattern as InsertMaster. The SheetNo is taken as given, and no header lookup happens
        /// here.
        /// </summary>
        public ReturnModel<string> InsertDetail(MaPrInsertReceivingReturnDetailReq req, string custid)
        {
            StringBuilder sberr = new StringBuilder();
            // Fourteen bracketed or plain column names line up by position with fourteen
            // placeholders, and FlowId is the only unbracketed name.
            sberr.Append(@"	 INSERT INTO  ma_t_receiving_return_detail 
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
            // Blank FlowId, UnitFactor, OriginalPrice, OriginalQty, ActuralPrice, ActuralQty,
            // SubAmt and SalePrice become "0". Blank OldFlowId becomes "", unlike FlowId, and
            // blank ProductDate becomes null. For example, ActuralQty " " with SubAmt null sends
            // "0" for both. Since every value is a string, a non-numeric quantity is not rejected
            // here.
            DbPars[] pars ={
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@FlowId" ,Value= string.IsNullOrWhiteSpace(req.FlowId)?"0":req.FlowId},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@SheetNo" ,Value= string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@ItemId" ,Value= string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@ItemSubno" ,Value= string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@UnitNo" ,Value= string.IsNullOrWhiteSpace(req.UnitNo)?"":req.UnitNo},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@UnitFactor" ,Value= string.IsNullOrWhiteSpace(req.UnitFactor)?"0":req.UnitFactor},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@OriginalPrice" ,Value= string.IsNullOrWhiteSpace(req.OriginalPrice)?"0":req.OriginalPrice},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@OriginalQty" ,Value= string.IsNullOrWhiteSpace(req.OriginalQty)?"0":req.OriginalQty},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@ActuralPrice" ,Value= string.IsNullOrWhiteSpace(req.ActuralPrice)?"0":req.ActuralPrice},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@ActuralQty" ,Value= string.IsNullOrWhiteSpace(req.ActuralQty)?"0":req.ActuralQty},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@SubAmt" ,Value= string.IsNullOrWhiteSpace(req.SubAmt)?"0":req.SubAmt},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@OldFlowId" ,Value= string.IsNullOrWhiteSpace(req.OldFlowId)?"":req.OldFlowId},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@ProductDate" ,Value= string.IsNullOrWhiteSpace(req.ProductDate)?null:req.ProductDate},
                            new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@SalePrice" ,Value= string.IsNullOrWhiteSpace(req.SalePrice)?"0":req.SalePrice}
                            };
            // Uses SqlServer with custid, matching Process and InsertMaster.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sberr.ToString(), pars, DbModelType.SqlServer, custid);
        }
    }
}
