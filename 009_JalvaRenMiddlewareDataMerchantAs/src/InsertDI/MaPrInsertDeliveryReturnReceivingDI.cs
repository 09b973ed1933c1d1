/*
 * Inserts delivery-return receiving data into SQL Server: one master row, one detail row per call,
 * and a stored-procedure call keyed by sheet number. Each method builds an array of VarChar(500)
 * parameters, swapping blank input for a fixed default, and passes it to DBHelper.Instance
 * together with custId and the SqlServer model type. Callers reach the class through one lazily
 * created shared instance, and the class keeps no other state between calls.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Data;
using System.Text;

namespace JalvaRen.Middleware.Data.MerchantAssistant.InsertDI
{
    public class MaPrInsertDeliveryReturnReceivingDI:BaseDI
    {
        #region 单例
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance and then
        /// holds the object that every later read returns.
        /// </summary>
        private static MaPrInsertDeliveryReturnReceivingDI instanse;
        public static MaPrInsertDeliveryReturnReceivingDI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertDeliveryReturnReceivingDI();
                }
                return instanse;
            }
        }
        #endregion
        /// <summary>
        /// Runs the stored procedure ma_pr_insert_delivery_return_receiving with the sheet number
        /// as its only argument, and GetRM maps the result into a
        /// MaPrInsertDeliveryReturnReceivingResp wrapped in a ReturnModel.
        /// </summary>
        public ReturnModel<MaPrInsertDeliveryReturnReceivingResp> Process(string sheetNo, string custId)
        {
            // A null or whitespace sheetNo is sent as an empty string, never as a database null,
            // so the procedure always receives a value.
            DbPars[] pars = new DbPars[] {
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(sheetNo)?"":sheetNo}
            };
            // custId is passed through unchanged, so the same sheet number can be processed
            // against whichever database DBHelper picks for that customer.
            return DBHelper.Instance.GetRM<MaPrInsertDeliveryReturnReceivingResp>("ma_pr_insert_delivery_return_receiving", pars, DbModelType.SqlServer, custId);
        }
        /// <summary> 新增退货主表 </summary>
        public ReturnModel<string> InsertMaster(MaTDeliveryReturnReceivingMasterReq req, string custId)
        {
            // The statement is fixed text and every input travels as a named parameter rather than
            // being concatenated into the SQL.
            StringBuilder sql = new StringBuilder();
            // The column list and the VALUES list must stay in the same order, and every @name
            // here needs a matching ParameterName in pars below, or the insert fails.
            sql.Append(@" 
INSERT INTO [ma_t_delivery_return_receiving_master]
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
           , @BranchId 
           , @BranchIdDb 
           , @VoucherNo 
           , @CustNo 
           , @SupNo 
           , @OrderType 
           , @Discount 
           , @RealAmt 
           , @PaidAmt 
           , @OperId 
           , @OperDate 
           , @OrderMan 
           , @TotalAmt 
           , @Memo 
           , @UpFlag )");
            // All values, amounts included, are bound as VarChar of size 500, so converting them
            // to the column types is left to SQL Server. Blank text fields become "", blank
            // Discount, RealAmt, PaidAmt and TotalAmt become "0", and a blank OperDate becomes
            // null. For example, Memo = null is sent as "", and Discount = "  " is sent as "0".
            DbPars[] pars = new DbPars[] {
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@Sheetno",Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@BranchId",Value=string.IsNullOrWhiteSpace(req.BranchId)?"":req.BranchId},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@BranchIdDb",Value=string.IsNullOrWhiteSpace(req.BranchIdDb)?"":req.BranchIdDb},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@VoucherNo",Value=string.IsNullOrWhiteSpace(req.VoucherNo)?"":req.VoucherNo},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@CustNo",Value=string.IsNullOrWhiteSpace(req.CustNo)?"":req.CustNo},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@SupNo",Value=string.IsNullOrWhiteSpace(req.SupNo)?"":req.SupNo},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@OrderType",Value=string.IsNullOrWhiteSpace(req.OrderType)?"":req.OrderType},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@Discount",Value=string.IsNullOrWhiteSpace(req.Discount)?"0":req.Discount},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@RealAmt",Value=string.IsNullOrWhiteSpace(req.RealAmt)?"0":req.RealAmt},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@PaidAmt",Value=string.IsNullOrWhiteSpace(req.PaidAmt)?"0":req.PaidAmt},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value=string.IsNullOrWhiteSpace(req.OperId)?"":req.OperId},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@OperDate",Value=string.IsNullOrWhiteSpace(req.OperDate)?null:req.OperDate},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@OrderMan",Value=string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@TotalAmt",Value=string.IsNullOrWhiteSpace(req.TotalAmt)?"0":req.TotalAmt},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@Memo",Value=string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@UpFlag",Value=string.IsNullOrWhiteSpace(req.UpFlag)?"":req.UpFlag}
            };
            // ProcessRMType.SQL runs the built text as a plain statement, and the outcome comes
            // back as a ReturnModel<string>.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql.ToString(), pars, DbModelType.SqlServer, custId);
        }

        /// <summary> 新增退货明细表 </summary>
        public ReturnModel<string> InsertDetail(MaTDeliveryReturnReceivingDetailReq req, string custId)
        {
            // Inserts one detail row per call, so a sheet with several items needs one call per
            // item. Each row carries a SheetNo column, which the master table also has.
            StringBuilder sql = new StringBuilder();
            // As in the master insert, the column order and the VALUES order must match, and each
            // placeholder must have a parameter in pars.
            sql.Append(@" 
INSERT INTO  [ma_t_delivery_return_receiving_detail]
           ([FlowId]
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
           (@FlowId 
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
           ,@SalePrice ) 
");
            // Blank FlowId, UnitFactor, prices, quantities, SubAmt and SalePrice default to "0",
            // blank ItemId, ItemSubno, UnitNo, SheetNo and OldFlowId default to "", and a blank
            // ProductDate is sent as null. For example, ActuralQty = "" becomes "0" and OldFlowId
            // = "" stays "".
            DbPars[] pars = new DbPars[] {
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@FlowId",Value=string.IsNullOrWhiteSpace(req.FlowId)?"0":req.FlowId},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@SheetNo",Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@ItemId",Value=string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@ItemSubno",Value=string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@UnitNo",Value=string.IsNullOrWhiteSpace(req.UnitNo)?"":req.UnitNo},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@UnitFactor",Value=string.IsNullOrWhiteSpace(req.UnitFactor)?"0":req.UnitFactor},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@OriginalPrice",Value=string.IsNullOrWhiteSpace(req.OriginalPrice)?"0":req.OriginalPrice},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@OriginalQty",Value=string.IsNullOrWhiteSpace(req.OriginalQty)?"0":req.OriginalQty},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@ActuralPrice",Value=string.IsNullOrWhiteSpace(req.ActuralPrice)?"0":req.ActuralPrice},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@ActuralQty",Value=string.IsNullOrWhiteSpace(req.ActuralQty)?"0":req.ActuralQty},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@SubAmt",Value=string.IsNullOrWhiteSpace(req.SubAmt)?"0":req.SubAmt},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@OldFlowId",Value=string.IsNullOrWhiteSpace(req.OldFlowId)?"":req.OldFlowId},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@ProductDate",Value=string.IsNullOrWhiteSpace(req.ProductDate)?null:req.ProductDate},
                new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@SalePrice",Value=string.IsNullOrWhiteSpace(req.SalePrice)?"0":req.SalePrice}
            };
            // The result comes back through the same ProcessRM path and custId as InsertMaster,
            // but nothing in this method checks that a master row with this SheetNo exists.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql.ToString(), pars, DbModelType.SqlServer, custId);
        }
    }
}
