/*
 * Wraps the purchase-order, purchase-plan and supplier account-check stored procedures and
 * staging-table inserts behind one virtual method each, so an edition subclass can override any
 * single call. A caller gets an instance from Create, which decides by the configured product
 * code. Every method then asks GetDBHelper for the database and either hands it a procedure name
 * with VarChar parameters or hands a staging table and a column list to InsertRow. The write
 * methods work in sequence: master and detail rows go into a staging table under one sheet number,
 * then a procedure called with that sheet number builds the real document. The class declares no
 * fields, so nothing is kept between calls.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI
{
    /// <summary>
    /// Base for purchase-order, purchase-plan and supplier account-check data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsPurchaseOrderDI : DeleteBaseDI
    {
        /// <summary>
        /// Code 15 uses the CustId-specific database, the WX editions (4, 29, 19, 21, 18) and the one-receipt-one-payment editions (24, 5, 27, 2, 9) get their own subclass, and any other code the default database, as AbsSupInfoDI does.
        /// </summary>
        public static AbsPurchaseOrderDI Create(string CustId)
        {
            // Only the code 15 branch uses CustId; the other subclasses are built without it, so
            // the argument has no effect for them.
            AbsPurchaseOrderDI di = null;
            // The product code is read from configuration on each call, so a changed setting
            // affects the next instance created. A code not listed here, a null one included,
            // falls to the default branch.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "15":
                    di = new PurchaseOrderXWZXDI(CustId);
                    break;
                case "4":
                case "29":
                case "19":
                case "21":
                case "18":
                    di = new PurchaseOrderWXDI();
                    break;
                case "24":
                case "5":
                case "27":
                case "2":
                case "9":
                    di = new PurchaseOrderYSZYDI();
                    break;
                default:
                    di = new PurchaseOrderDefaultDI();
                    break;
            }
            return di;
        }

        /// <summary>
        /// 可引用的采购订单原单列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetPurchaseOrderOriList(string beginDate, string endDate, string operId, string supNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sup_no", Value = supNo },
            };
            // SqlStore makes the helper run the name as a stored procedure. The raw DataSet is
            // returned, so callers read tables and columns by the names the procedure gives them.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_purchase_order_orilist", pars);
        }

        /// <summary>
        /// 采购订单明细
        /// </summary>
        public virtual ReturnModel<List<MaPrGetPurchaseOrderInfoResp>> GetPurchaseOrderInfo(MaPrGetPurchaseOrderInfoReq req)
        {
            // The parameter names must match the ones the procedure declares. GetRMList maps the
            // result rows onto MaPrGetPurchaseOrderInfoResp.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_type", Value = req.SheetType },
            };
            return GetDBHelper().GetRMList<MaPrGetPurchaseOrderInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_purchase_order_info", pars);
        }

        /// <summary>
        /// 采购订单列表
        /// </summary>
        public virtual ReturnModel<List<MaPrGetPurchaseOrderListResp>> GetPurchaseOrderList(string beginDate, string endDate, string operId, string supNo, string sheetNo, string branchNo)
        {
            // All six filters are sent as strings, the dates included. The procedure decides how
            // an empty filter is treated.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sup_no", Value = supNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
            };
            return GetDBHelper().GetRMList<MaPrGetPurchaseOrderListResp>(ProcessRMType.SqlStore, "ma_pr_get_purchase_order_list", pars);
        }

        /// <summary>
        /// 审核采购订单
        /// </summary>
        public virtual ReturnModel<string> ApprovePurchaseOrder(string operId, string sheetNo)
        {
            // This procedure takes @OperId and @SheetNo in this casing, unlike the @sheet_no used
            // by the other sheet procedures here. Keep each name as its procedure declares it.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            // ProcessRM returns a ReturnModel<string> rather than rows, so the outcome of the
            // approval is whatever the procedure reports through it.
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_purchase_order", pars);
        }

        /// <summary>
        /// 插入采购订单主表（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertReceivingNoteMaster(MaTReceivingNoteMasterReq req)
        {
            // Writes the header of the staging sheet. Only the sixteen property names listed here
            // are handed to InsertRow with the request, so a new field on the request must be
            // added to this list before it is passed.
            return InsertRow("ma_t_receiving_note_master", req, "SheetNo", "BranchId", "BranchIdDb", "VoucherNo", "CustNo", "SupNo", "OrderType", "Discount", "RealAmt", "PaidAmt", "OperId", "OperDate", "OrderMan", "TotalAmt", "Memo", "UpFlag");
        }

        /// <summary>
        /// 插入采购订单明细（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertReceivingNoteDetail(MaTReceivingNoteDetailReq req)
        {
            // Called once per order line. Each detail row is tied to its master only through
            // SheetNo, which must equal the sheet number later given to InsertPurchaseOrder.
            return InsertRow("ma_t_receiving_note_detail", req, "FlowId", "SheetNo", "ItemId", "ItemSubno", "UnitNo", "UnitFactor", "OriginalPrice", "OriginalQty", "ActuralPrice", "ActuralQty", "SubAmt", "OldFlowId", "ProductDate", "SalePrice");
        }

        /// <summary>
        /// 由中间表生成采购订单
        /// </summary>
        public virtual ReturnModel<MaPrInsertPurchaseOrderResp> InsertPurchaseOrder(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // Call this only after the master and every detail row of sheetNo are staged. This
            // GetRM overload is given no ProcessRMType, so the helper's default decides how the
            // name is run.
            return GetDBHelper().GetRM<MaPrInsertPurchaseOrderResp>("ma_pr_insert_purchase_order", pars);
        }

        /// <summary>
        /// 由中间表生成采购计划单
        /// </summary>
        public virtual ReturnModel<InsertPurchaseOrderPlanResp> InsertPurchaseOrderPlan(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // Takes the same staged sheet as InsertPurchaseOrder, but a different procedure builds
            // a purchase plan from it and returns InsertPurchaseOrderPlanResp.
            return GetDBHelper().GetRM<InsertPurchaseOrderPlanResp>("ma_pr_insert_purchase_orderplan", pars);
        }

        /// <summary>
        /// 采购计划单转采购订单
        /// </summary>
        public virtual ReturnModel<string> InsertPurchaseOrderPlanTransfer(string sheetNo, string operId)
        {
            // The sheet number comes first and the operator second here, which is the reverse of
            // the argument order of ApprovePurchaseOrder.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_insert_purchase_orderplan_transfer", pars);
        }

        /// <summary>
        /// 采购计划单列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetPurchaseOrderPlanList(GetPurchaseOrderPlanListReq req)
        {
            // The plan list filters by @cust_no, where the order lists filter by @sup_no.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = req.BeginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = req.EndDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@cust_no", Value = req.CustNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = req.SheetNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_purchase_orderplan_list", pars);
        }

        /// <summary>
        /// 采购计划单明细
        /// </summary>
        public virtual ReturnModel<DataSet> GetPurchaseOrderPlanInfo(GetPurchaseOrderPlanInfoReq req)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = req.SheetNo },
            };
            // Only the sheet number is sent. The DataSet carries whatever tables the procedure
            // selects.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_purchase_orderplan_info", pars);
        }

        /// <summary>
        /// 插入供应商对账单主表（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertPurchaseACBillMaster(ma_t_check_supsheet_master req)
        {
            // Stages the header of the supplier account check in the same way as the
            // receiving-note master. The names are passed exactly as written, so their spelling
            // must match what InsertRow expects for this request type.
            return InsertRow("ma_t_check_supsheet_master", req, "Sheetno", "BranchId", "VoucherNo", "SupNo", "SupSheetAmount", "SheetAmount", "BalanceAmount", "OperId", "OperDate", "Memo", "UpFlag");
        }

        /// <summary>
        /// 插入供应商对账单明细（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertPurchaseACBillDetail(ma_t_check_supsheet_detail req)
        {
            // Called once per account-check line, each line keyed to its master by SheetNo.
            return InsertRow("ma_t_check_supsheet_detail", req, "FlowId", "SheetNo", "ItemNo", "ItemSubno", "UnitNo", "OriginalPrice", "OriginalQty", "OrigSaleAmount", "ActuralPrice", "ActuralQty", "SaleAmount");
        }

        /// <summary>
        /// 由中间表生成供应商对账单
        /// </summary>
        public virtual ReturnModel<MaPrInsertPurchaseOrderResp> PushPurchaseACBill(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // Builds the account-check document from the staged rows of sheetNo and reuses the
            // purchase-order response type for its result.
            return GetDBHelper().GetRM<MaPrInsertPurchaseOrderResp>("ma_pr_insert_check_supsheet", pars);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class PurchaseOrderDefaultDI : AbsPurchaseOrderDI
    {
        public override AbsHelper GetDBHelper()
        {
            // CreateDefaultDBHelper is called again each time a data method runs.
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class PurchaseOrderXWZXDI : AbsPurchaseOrderDI
    {
        /// <summary>
        /// Read on every GetDBHelper call, so setting it after construction sends later calls to
        /// another customer's database.
        /// </summary>
        public string CustId { get; set; }
        public PurchaseOrderXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is looked up from CustId each time a data method runs, and the
            // helper is built on that string.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
