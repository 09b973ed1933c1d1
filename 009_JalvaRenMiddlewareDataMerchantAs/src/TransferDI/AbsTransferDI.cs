/*
 * Reads and writes stock transfer sheets, out and in, on the database that the chosen subclass
 * supplies. A caller gets an instance from Create, which switches on the configured product code.
 * Each method then either inserts a staging row through InsertRow or asks GetDBHelper for a helper
 * and runs one stored procedure. Both directions follow the same path: master and detail rows go
 * into staging tables, a procedure given only the sheet number builds the sheet, and further
 * procedures list, detail and approve sheets. No state is kept between calls except the CustId
 * held by TransferXWZXDI.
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

namespace JalvaRen.Middleware.Data.MerchantAssistant.TransferDI
{
    /// <summary>
    /// Base for transfer-out and transfer-in data access. Create picks the subclass by product
    /// code, as AbsSalesDI does, and every method runs on the database that subclass's
    /// GetDBHelper returns.
    /// </summary>
    public class AbsTransferDI : DeleteBaseDI
    {
        /// <summary>
        /// Code 15 uses the CustId-specific database, the one-receipt-one-payment editions use
        /// TransferYSZYDI, and any other code the default database.
        /// </summary>
        public static AbsTransferDI Create(string CustId)
        {
            AbsTransferDI di = null;
            // The code is read from the current configuration on every call, so a changed setting
            // applies to the next Create. A null or unlisted code falls to default: for example
            // "27" gives TransferYSZYDI and "3" gives TransferDefaultDI.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                // Only this branch uses CustId; every other branch ignores the argument.
                case "15":
                    di = new TransferXWZXDI(CustId);
                    break;
                case "24":
                case "5":
                case "27":
                case "2":
                case "9":
                    di = new TransferYSZYDI();
                    break;
                default:
                    di = new TransferDefaultDI();
                    break;
            }
            return di;
        }

        /// <summary>
        /// 插入调出单主表（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertTransferOutMaster(MaTTransferOutMasterReq req)
        {
            // The column list names the fields written from req into the transfer-out master
            // staging table. It matches the transfer-in master list name for name, in the same
            // order.
            return InsertRow("ma_t_transfer_out_master", req, "SheetNo", "BranchId", "BranchIdDb", "VoucherNo", "CustNo", "SupNo", "OrderType", "Discount", "RealAmt", "PaidAmt", "OperId", "OperDate", "OrderMan", "TotalAmt", "Memo", "UpFlag", "TransNo");
        }

        /// <summary>
        /// 插入调出单明细（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertTransferOutDetail(MaTTransferOutDetailReq req)
        {
            // Detail staging rows carry SheetNo, which links them to the master row written with
            // the same number.
            return InsertRow("ma_t_transfer_out_detail", req, "FlowId", "SheetNo", "ItemId", "ItemSubno", "UnitNo", "UnitFactor", "OriginalPrice", "OriginalQty", "ActuralPrice", "ActuralQty", "SubAmt", "OldFlowId", "ProductDate", "SalePrice");
        }

        /// <summary>
        /// 由中间表生成调出单
        /// </summary>
        public virtual ReturnModel<MaPrInsertTransferOutResp> InsertTransferOut(string sheetNo)
        {
            // The procedure receives only the sheet number, so the master and detail staging rows
            // for that number are expected to be written before this call.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // Unlike the list and detail reads, GetRM is called here without a ProcessRMType. The
            // parameter is named @sheet_no here but @SheetNo in the other calls, and each name has
            // to match the declaration of its own procedure.
            return GetDBHelper().GetRM<MaPrInsertTransferOutResp>("ma_pr_insert_transfer_out", pars);
        }

        /// <summary>
        /// 调出单明细
        /// </summary>
        public virtual ReturnModel<List<MaPrGetTransferoutInfoResp>> GetTransferoutInfo(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            // Rows come back mapped to MaPrGetTransferoutInfoResp, whereas the transfer-out list
            // method returns a raw DataSet.
            return GetDBHelper().GetRMList<MaPrGetTransferoutInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_transferout_info", pars);
        }

        /// <summary>
        /// 调出单列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetTransferoutList(string beginDate, string endDate, string operId, string BranchId, string BranchIdDb, string SheetType)
        {
            // Dates are sent as varchar text of up to 500 characters, so their accepted format is
            // whatever the procedure parses. SheetType is an extra filter that the transfer-in
            // list has no counterpart for.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = BranchId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchIdDb", Value = BranchIdDb },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetType", Value = SheetType },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_transferout_list", pars);
        }

        /// <summary>
        /// 可引用的调出单原单列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetTransferoutOrilist(string beginDate, string endDate, string operId)
        {
            // Lists transfer-out sheets that can be referenced as originals, filtered only by date
            // range and operator, with no branch or sheet type.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_transferout_orilist", pars);
        }

        /// <summary>
        /// 审核调出单
        /// </summary>
        public virtual ReturnModel<string> ApproveTransferout(string operId, string sheetNo)
        {
            // The operator is passed along with the sheet number, so the procedure receives the
            // operator who approves the sheet.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            // ProcessRM yields a ReturnModel<string> rather than rows, and the procedure's outcome
            // is reported through that model.
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_transferout", pars);
        }

        /// <summary>
        /// 插入调入单主表（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertTransferInMaster(MaTTransferInMasterReq req)
        {
            // Same column list as the transfer-out master; only the table and the request type
            // differ.
            return InsertRow("ma_t_transfer_in_master", req, "SheetNo", "BranchId", "BranchIdDb", "VoucherNo", "CustNo", "SupNo", "OrderType", "Discount", "RealAmt", "PaidAmt", "OperId", "OperDate", "OrderMan", "TotalAmt", "Memo", "UpFlag", "TransNo");
        }

        /// <summary>
        /// 插入调入单明细（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertTransferInDetail(MaTTransferInDetailReq req)
        {
            // Same detail columns as the transfer-out detail, written to the transfer-in staging
            // table.
            return InsertRow("ma_t_transfer_in_detail", req, "FlowId", "SheetNo", "ItemId", "ItemSubno", "UnitNo", "UnitFactor", "OriginalPrice", "OriginalQty", "ActuralPrice", "ActuralQty", "SubAmt", "OldFlowId", "ProductDate", "SalePrice");
        }

        /// <summary>
        /// 由中间表生成调入单
        /// </summary>
        public virtual ReturnModel<MaPrInsertTransferInResp> InsertTransferIn(string sheetNo)
        {
            // As with InsertTransferOut, the staging rows for sheetNo should be in place first,
            // and the parameter is named @sheet_no.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            return GetDBHelper().GetRM<MaPrInsertTransferInResp>("ma_pr_insert_transfer_in", pars);
        }

        /// <summary>
        /// 调入单列表
        /// </summary>
        public virtual ReturnModel<List<MaPrGetTransferinListResp>> GetTransferinList(string beginDate, string endDate, string operId, string BranchId, string BranchIdDb)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = BranchId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchIdDb", Value = BranchIdDb },
            };
            // Unlike GetTransferoutList, this method takes no SheetType and returns rows typed as
            // MaPrGetTransferinListResp instead of a DataSet.
            return GetDBHelper().GetRMList<MaPrGetTransferinListResp>(ProcessRMType.SqlStore, "ma_pr_get_transferin_list", pars);
        }

        /// <summary>
        /// 调入单明细
        /// </summary>
        public virtual ReturnModel<List<MaPrGetTransferinInfoResp>> GetTransferinInfo(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            return GetDBHelper().GetRMList<MaPrGetTransferinInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_transferin_info", pars);
        }

        /// <summary>
        /// 审核调入单
        /// </summary>
        public virtual ReturnModel<string> ApproveTransferin(string operId, string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            // Mirrors ApproveTransferout with the transfer-in procedure and the same two
            // parameters.
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_transferin", pars);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class TransferDefaultDI : AbsTransferDI
    {
        /// <summary>
        /// CreateDefaultDBHelper is called on every GetDBHelper call, and nothing is cached on the
        /// instance.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Transfer access for a customer-specific database chosen by CustId.
    /// </summary>
    public class TransferXWZXDI : AbsTransferDI
    {
        /// <summary>
        /// The property is settable after construction, and GetDBHelper reads it on each call, so
        /// changing it sends later calls to a different database.
        /// </summary>
        public string CustId { get; set; }
        public TransferXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is resolved from CustId through MELROVANConnHelper each time a
            // method runs, then handed to CreateXWZXDBHelper.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
