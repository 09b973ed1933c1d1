/*
 * Writes delivery-receiving documents for a customer and hands a sheet number to the database
 * routine named ma_pr_insert_delivery_receiving. InsertMaster adds one header row and InsertDetail
 * adds one line row per call, both with fixed parameterized SQL run through DBHelper.Instance.
 * Process sends only a sheet number to GetRM and returns its typed result. None of the three
 * methods takes a transaction parameter, so each call is its own database operation. The class is
 * reached through a lazily created shared instance.
 */
using System.Linq;
using System.Text;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
namespace JalvaRen.Middleware.Data.MerchantAssistant.InsertDI
{
    public class MaPrInsertDeliveryReceivingDI : BaseDI
    {
        /// <summary>
        /// Holds the shared instance; it is null until Instance is first read.
        /// </summary>
        private static MaPrInsertDeliveryReceivingDI instanse;
        /// <summary>
        /// Creates the instance on first read and returns that same object on later reads.
        /// </summary>
        public static MaPrInsertDeliveryReceivingDI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertDeliveryReceivingDI();
                }
                return instanse;
            }
        }
        /// <summary>
        /// A null or blank sheetNo is sent as an empty string rather than null.
        /// </summary>
        public ReturnModel<MaPrInsertDeliveryReceivingResp> Process(string sheetNo, string custId)
        {
            var pars = new DbPars[]
            {
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo}
            };
            // GetRM receives a name and parameters rather than SQL text, unlike the two insert
            // methods, which call ProcessRM with ProcessRMType.SQL.
            return DBHelper.Instance.GetRM<MaPrInsertDeliveryReceivingResp>("ma_pr_insert_delivery_receiving", pars, DbModelType.SqlServer, custId);
        }

        /// <summary>
        /// Inserts one receipt header into the customer database named by custid, the one
        /// InsertDetail writes to.
        /// </summary>
        public ReturnModel<string> InsertMaster(MaTDeliveryReceivingMasterReq req,string custid)
        {
            // The column list and the VALUES list are paired by position, and each @ name must
            // also appear in pars below, so adding a column means changing all three.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"
                            INSERT INTO  ma_t_delivery_receiving_master 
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
            // Every value is bound as VarChar of size 500, including amounts and the date. Blank
            // text gets a default that depends on the column: identifiers and Memo become "",
            // Discount, RealAmt, PaidAmt and TotalAmt become "0", and OperDate becomes null. For
            // example, RealAmt "" and OperDate " " are sent as "0" and null. req itself must not
            // be null.
            DbPars[] pars = new DbPars[]
            {
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@Sheetno",Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                new DbPars{SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@BranchId",Value=string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@BranchIdDb",Value=string.IsNullOrWhiteSpace(req.BranchIdDb)?"":req.BranchIdDb},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@VoucherNo",Value=string.IsNullOrWhiteSpace(req.VoucherNo)?"":req.VoucherNo},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@CustNo",Value=string.IsNullOrWhiteSpace(req.CustNo)?"":req.CustNo},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@SupNo",Value=string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@OrderType",Value=string.IsNullOrWhiteSpace(req.OrderType)?"":req.OrderType},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@Discount",Value=string.IsNullOrWhiteSpace(req.Discount)?"0":req.Discount},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@RealAmt",Value=string.IsNullOrWhiteSpace(req.RealAmt)?"0":req.RealAmt},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@PaidAmt",Value=string.IsNullOrWhiteSpace(req.PaidAmt)?"0":req.PaidAmt},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value=string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@OperDate",Value=string.IsNullOrWhiteSpace(req.OperDate)?null:req.OperDate},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@OrderMan",Value=string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@TotalAmt",Value=string.IsNullOrWhiteSpace(req.TotalAmt)?"0":req.TotalAmt},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@Memo",Value=string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@UpFlag",Value=string.IsNullOrWhiteSpace(req.UpFlag)?"":req.UpFlag},
             };
            // Returns DBHelper's result to the caller unchanged, without checking it.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars, DbModelType.SqlServer, custid);
        }
        /// <summary>
        /// Writes one detail row per call, so a sheet with three lines needs three calls, each
        /// carrying the SheetNo of its header.
        /// </summary>
        public ReturnModel<string> InsertDetail(MaTDeliveryReceivingDetailReq req,string custid)
        {
            // As in InsertMaster, columns and placeholders are paired by position, and every
            // placeholder must be matched by name in pars.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"	 INSERT INTO  ma_t_delivery_receiving_detail 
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
                       ,[ProductDate])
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
                       ,@ProductDate )");
            // Blank FlowId, UnitFactor, OriginalPrice, OriginalQty, ActuralPrice, ActuralQty and
            // SubAmt default to "0". Blank SheetNo, ItemId, ItemSubno, UnitNo and OldFlowId
            // default to "", and a blank ProductDate becomes null. For example, UnitFactor "" and
            // ActuralQty "3" are sent as "0" and "3", still as strings.
            DbPars[] pars = new DbPars[]
            {
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@FlowId",Value=string.IsNullOrWhiteSpace(req.FlowId)?"0":req.FlowId},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@SheetNo",Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@ItemId",Value=string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@ItemSubno",Value=string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@UnitNo",Value=string.IsNullOrWhiteSpace(req.UnitNo)?"":req.UnitNo},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@UnitFactor",Value=string.IsNullOrWhiteSpace(req.UnitFactor)?"0":req.UnitFactor},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@OriginalPrice",Value=string.IsNullOrWhiteSpace(req.OriginalPrice)?"0":req.OriginalPrice},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@OriginalQty",Value=string.IsNullOrWhiteSpace(req.OriginalQty)?"0":req.OriginalQty},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@ActuralPrice",Value=string.IsNullOrWhiteSpace(req.ActuralPrice)?"0":req.ActuralPrice},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@ActuralQty",Value=string.IsNullOrWhiteSpace(req.ActuralQty)?"0":req.ActuralQty},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@SubAmt",Value=string.IsNullOrWhiteSpace(req.SubAmt)?"0":req.SubAmt},
                new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@OldFlowId",Value=string.IsNullOrWhiteSpace(req.OldFlowId)?"":req.OldFlowId},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=500,ParameterName="@ProductDate",Value=string.IsNullOrWhiteSpace(req.ProductDate)?null:req.ProductDate},
            };
            // Returns the ReturnModel<string> produced by ProcessRM to the caller unchanged.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars, DbModelType.SqlServer, custid);
        }
    }
}
