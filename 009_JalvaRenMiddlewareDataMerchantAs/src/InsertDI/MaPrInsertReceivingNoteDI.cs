/*
 * Writes receiving-note data through the shared DBHelper singleton, always against SqlServer and
 * passing custid along. Process sends a sheet number to ma_pr_insert_receiving_note and returns it
 * as ReturnModel<MaPrInsertReceivingNoteResp>. InsertMaster and InsertDetail each run one
 * parameterized INSERT, into ma_t_receiving_note_master and ma_t_receiving_note_detail
 * respectively. Every request field is a string that becomes a VarChar(500) parameter, and blank
 * input is swapped for a fixed default before it reaches SQL. The class keeps no state besides its
 * lazily created instance, and no call order is enforced here.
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
    /// Data-access class on BaseDI that callers reach through Instance. No constructor is declared,
    /// so the implicit public one still allows direct construction as well.
    /// </summary>
    public class MaPrInsertReceivingNoteDI : BaseDI
    {
        /// <summary>
        /// Backing field for Instance. It is null until Instance is first read, and from then on it
        /// holds that object, since only the getter assigns it.
        /// </summary>
        private static MaPrInsertReceivingNoteDI instanse;
        public static MaPrInsertReceivingNoteDI Instance
        {
            get
            {
                // The instance is created on the first access only, and every later read returns
                // the same object. Any field added to this class would therefore be shared by all
                // callers.
                if (instanse == null)
                {
                    instanse = new MaPrInsertReceivingNoteDI();
                }
                return instanse;
            }
        }
        /// <summary>
        /// Builds one parameter and forwards it to GetRM by routine name. The ReturnModel that call
        /// produces is passed back unchanged.
        /// </summary>
        public ReturnModel<MaPrInsertReceivingNoteResp> Process(string sheetNo, string custid)
        {
            // A null, empty or whitespace-only sheetNo is sent as "", so null and "  " both arrive
            // as "". Any other value is sent untrimmed, so " A1 " keeps its spaces.
            DbPars[] pars ={
                    new DbPars(){ SqlDbType = SqlDbType.VarChar,  Size=500 , ParameterName = "@sheet_no" ,Value= string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo}
                };
            // The routine name is passed as a literal together with SqlServer and custid, and
            // nothing here checks that it exists before the call.
            return DBHelper.Instance.GetRM<MaPrInsertReceivingNoteResp>("ma_pr_insert_receiving_note", pars, DbModelType.SqlServer, custid);
        }
        /// <summary>
        /// Inserts one header row into the database picked by custid, like Process and InsertDetail.
        /// Header and lines are written through separate calls and are not in one transaction.
        /// </summary>
        public ReturnModel<string> InsertMaster(MaTReceivingNoteMasterReq req, string custid)
        {
            // The statement is fixed text with named placeholders only. Request values enter
            // solely through pars and are never concatenated into sberr.
            StringBuilder sberr = new StringBuilder();
            // The 16 columns and 16 placeholders pair up by position. Adding or moving a column
            // means editing both lists in the same order and adding a matching entry to pars.
            sberr.Append(@"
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
            // Every value, amounts and date included, is declared VarChar size 500. Blank text
            // fields become "", while Discount, RealAmt, PaidAmt and TotalAmt become "0", and
            // OperDate alone becomes null. For example, RealAmt " " with OperDate "" is sent as
            // "0" and null. A null req throws NullReferenceException at the first property read,
            // before any database call.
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
        /// Inserts one line row using the same blank-to-default pattern as InsertMaster. Its
        /// SheetNo is stored as given, and nothing here checks that a header with that sheet number
        /// exists.
        /// </summary>
        public ReturnModel<string> InsertDetail(MaTReceivingNoteDetailReq req, string custid)
        {
            StringBuilder sberr = new StringBuilder();
            // Fourteen columns pair by position with fourteen placeholders. FlowId is the one
            // column name written without brackets.
            sberr.Append(@"	 INSERT INTO  ma_t_receiving_note_detail 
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
            // FlowId, UnitFactor, both prices, both quantities, SubAmt and SalePrice default to
            // "0" when blank. OldFlowId defaults to "" while FlowId defaults to "0", and
            // ProductDate alone defaults to null. For example, UnitFactor null with OriginalQty ""
            // sends "0" for both. Values are strings, so a non-numeric amount such as "abc" is not
            // stopped here.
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
            // Runs on SqlServer with custid, the same database as Process and InsertMaster.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sberr.ToString(), pars, DbModelType.SqlServer, custid);
        }
    }
}
