/*
 * Delivery, receiving and return data access where every database call goes through GetDBHelper,
 * fetched anew on each call. DeliveryDefaultDI returns the default helper; DeliveryXWZXDI builds
 * one from the connection string resolved for its CustId. Most methods pack their arguments into
 * VarChar parameters of size 500 and run one stored procedure. Reads return a DataSet or a typed
 * list, approvals return ProcessRM's ReturnModel<string>, and the Insert...Master and
 * Insert...Detail methods hand a table name, the request and property names to InsertRow.
 * InsertDeliveryReceiving and InsertDeliveryReturnReceiving then take a sheet number, the key
 * those rows carry in SheetNo.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System;
using System.Collections.Generic;
using System.Data;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;

namespace JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI
{
    /// <summary>
    /// Chosen by Create for every product code except "15".
    /// </summary>
    public class DeliveryDefaultDI : AbsDeliveryDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Chosen by Create for product code "15"; every query runs on the database whose connection
    /// string MELROVANConnHelper resolves for CustId.
    /// </summary>
    public class DeliveryXWZXDI : AbsDeliveryDI
    {
        public string CustId { get; set; }
        public DeliveryXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // Resolved per call, so changing CustId after construction redirects later queries.
            var xwConnStr = MELROVANConnHelper.Create(CustId).GetConnectStr();
            return AbsHelper.CreateXWZXDBHelper(xwConnStr);
        }
    }

    /// <summary>
    /// Base for delivery, delivery-receiving and delivery-return data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsDeliveryDI : DeleteBaseDI, IDeliveryDI
    {
        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsDeliveryDI Create(string CustId)
        {
            AbsDeliveryDI di = null;
            // The product code is read from the global settings at each call, so the subclass
            // follows the configuration at that moment.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new DeliveryXWZXDI(CustId);
            }
            else
            {
                di = new DeliveryDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 已审核的配送单主表
        /// </summary>
        public virtual ReturnModel<List<MaPrGetDeliveryMasterResp>> GetDeliveryMaster(string approveDate, string branchNo)
        {
            // Both values are passed unchanged; approveDate goes in as a string, so its format
            // must be one the procedure accepts.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@approve_date", Value = approveDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
            };
            // GetRMList maps each returned row to MaPrGetDeliveryMasterResp.
            return GetDBHelper().GetRMList<MaPrGetDeliveryMasterResp>(ProcessRMType.SqlStore, "ma_pr_get_delivery_master", pars);
        }

        /// <summary>
        /// 配送单列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetDeliveryList(MaPrGetDeliveryListReq req)
        {
            // All five filters come from req as they are, with no blank-to-empty replacement.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = req.BeginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = req.EndDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = req.BranchNo },
            };
            // SelectSqlByDataSet returns the raw DataSet, so the caller reads its tables directly
            // rather than getting typed rows.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_delivery_list", pars);
        }

        /// <summary>
        /// 配送单明细
        /// </summary>
        public virtual ReturnModel<DataSet> GetDeliveryInfo(string sheetNo)
        {
            // The detail and list procedures use the parameter name @sheet_no, while the approval
            // procedures use @SheetNo. Each name has to match the parameter its procedure
            // declares.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_delivery_info", pars);
        }

        /// <summary>
        /// 可引用的配送单原单列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetDeliveryOriList(string beginDate, string endDate, string operId)
        {
            // Same date and operator filters as GetDeliveryList, but with no sheet or branch
            // filter.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
            };
            // Returns a DataSet, while the receiving and return original-sheet lists below return
            // typed rows.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_delivery_orilist", pars);
        }

        /// <summary>
        /// 审核配送单
        /// </summary>
        public virtual ReturnModel<string> ApproveDelivery(string operId, string sheetNo)
        {
            // Only the operator and the sheet number are sent; ProcessRM returns a
            // ReturnModel<string> rather than rows.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_delivery", pars);
        }

        /// <summary>
        /// 配送收货单明细
        /// </summary>
        public virtual ReturnModel<List<MaPrGetDeliveryReceivingInfoResp>> GetDeliveryReceivingInfo(string sheetNo)
        {
            // Receiving detail comes back as typed MaPrGetDeliveryReceivingInfoResp rows, while
            // the plain delivery detail above comes back as a DataSet.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            return GetDBHelper().GetRMList<MaPrGetDeliveryReceivingInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_delivery_receiving_info", pars);
        }

        /// <summary>
        /// 配送收货单列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetDeliveryReceivingList(string beginDate, string endDate, string operId, string branchNo)
        {
            // Same four filters as GetDeliveryReturnList and GetDeliveryReturnReceivingList.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
            };
            // Returned as a DataSet, unlike the two return lists, which are mapped to typed rows.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_delivery_receiving_list", pars);
        }

        /// <summary>
        /// 可引用的配送收货原单列表
        /// </summary>
        public virtual ReturnModel<List<MaPrGetDeliveryReceivingOrilistResp>> GetDeliveryReceivingOrilist(string beginDate, string endDate, string operId)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
            };
            // Same three filters as GetDeliveryOriList, but mapped to
            // MaPrGetDeliveryReceivingOrilistResp rows.
            return GetDBHelper().GetRMList<MaPrGetDeliveryReceivingOrilistResp>(ProcessRMType.SqlStore, "ma_pr_get_delivery_receiving_orilist", pars);
        }

        /// <summary>
        /// 审核配送收货单
        /// </summary>
        public virtual ReturnModel<string> ApproveDeliveryReceiving(string operId, string sheetNo)
        {
            // Same parameter shape as ApproveDelivery; only the procedure name differs.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_delivery_receiving", pars);
        }

        /// <summary>
        /// 插入配送收货主表（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertDeliveryReceivingMaster(MaTDeliveryReceivingMasterReq req)
        {
            // Passes the intermediate table name, the request and sixteen property names to
            // InsertRow. InsertDeliveryReturnReceivingMaster uses the same sixteen names.
            return InsertRow("ma_t_delivery_receiving_master", req, "SheetNo", "BranchId", "BranchIdDb", "VoucherNo", "CustNo", "SupNo", "OrderType", "Discount", "RealAmt", "PaidAmt", "OperId", "OperDate", "OrderMan", "TotalAmt", "Memo", "UpFlag");
        }

        /// <summary>
        /// 插入配送收货明细（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertDeliveryReceivingDetail(MaTDeliveryReceivingDetailReq req)
        {
            // Passes thirteen property names; unlike the return-receiving detail list, SalePrice
            // is not among them.
            return InsertRow("ma_t_delivery_receiving_detail", req, "FlowId", "SheetNo", "ItemId", "ItemSubno", "UnitNo", "UnitFactor", "OriginalPrice", "OriginalQty", "ActuralPrice", "ActuralQty", "SubAmt", "OldFlowId", "ProductDate");
        }

        /// <summary>
        /// 由中间表生成配送收货单
        /// </summary>
        public virtual ReturnModel<MaPrInsertDeliveryReceivingResp> InsertDeliveryReceiving(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // GetRM is called with only the procedure name and parameters, without the
            // ProcessRMType argument the other calls pass, and yields a single
            // MaPrInsertDeliveryReceivingResp.
            return GetDBHelper().GetRM<MaPrInsertDeliveryReceivingResp>("ma_pr_insert_delivery_receiving", pars);
        }

        /// <summary>
        /// 配送退货单明细
        /// </summary>
        public virtual ReturnModel<List<MaPrGetDeliveryReturnInfoResp>> GetDeliveryReturnInfo(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // Mapped to MaPrGetDeliveryReturnInfoResp rows, one per returned row.
            return GetDBHelper().GetRMList<MaPrGetDeliveryReturnInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_delivery_return_info", pars);
        }

        /// <summary>
        /// 配送退货单列表
        /// </summary>
        public virtual ReturnModel<List<MaPrGetDeliveryReturnListResp>> GetDeliveryReturnList(string beginDate, string endDate, string operId, string branchNo)
        {
            // Filters match GetDeliveryReceivingList, but the result here is a typed list rather
            // than a DataSet.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
            };
            return GetDBHelper().GetRMList<MaPrGetDeliveryReturnListResp>(ProcessRMType.SqlStore, "ma_pr_get_delivery_return_list", pars);
        }

        /// <summary>
        /// 可引用的配送退货原单列表
        /// </summary>
        public virtual ReturnModel<List<MaPrGetDeliveryReturnOrilistResp>> GetDeliveryReturnOriList(string beginDate, string endDate, string operId)
        {
            // Same three filters as the other original-sheet lists.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
            };
            return GetDBHelper().GetRMList<MaPrGetDeliveryReturnOrilistResp>(ProcessRMType.SqlStore, "ma_pr_get_delivery_return_orilist", pars);
        }

        /// <summary>
        /// 审核配送退货单
        /// </summary>
        public virtual ReturnModel<string> ApproveDeliveryReturn(string operId, string sheetNo)
        {
            // Same operator and sheet number pair as the other approvals.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_delivery_return", pars);
        }

        /// <summary>
        /// 配送退货收货单明细
        /// </summary>
        public virtual ReturnModel<List<MaPrGetDeliveryReturnReceivingInfoResp>> GetDeliveryReturnReceivingInfo(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // Mapped to MaPrGetDeliveryReturnReceivingInfoResp rows.
            return GetDBHelper().GetRMList<MaPrGetDeliveryReturnReceivingInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_delivery_return_receiving_info", pars);
        }

        /// <summary>
        /// 配送退货收货单列表
        /// </summary>
        public virtual ReturnModel<List<MaPrGetDeliveryReturnReceivingListResp>> GetDeliveryReturnReceivingList(string beginDate, string endDate, string operId, string branchNo)
        {
            // Same four filters as GetDeliveryReceivingList.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
            };
            return GetDBHelper().GetRMList<MaPrGetDeliveryReturnReceivingListResp>(ProcessRMType.SqlStore, "ma_pr_get_delivery_return_receiving_list", pars);
        }

        /// <summary>
        /// 插入配送退货收货主表（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertDeliveryReturnReceivingMaster(MaTDeliveryReturnReceivingMasterReq req)
        {
            // Same sixteen property names as InsertDeliveryReceivingMaster, sent with the
            // return-receiving intermediate table.
            return InsertRow("ma_t_delivery_return_receiving_master", req, "SheetNo", "BranchId", "BranchIdDb", "VoucherNo", "CustNo", "SupNo", "OrderType", "Discount", "RealAmt", "PaidAmt", "OperId", "OperDate", "OrderMan", "TotalAmt", "Memo", "UpFlag");
        }

        /// <summary>
        /// 插入配送退货收货明细（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertDeliveryReturnReceivingDetail(MaTDeliveryReturnReceivingDetailReq req)
        {
            // Fourteen names: the receiving-detail list plus SalePrice.
            return InsertRow("ma_t_delivery_return_receiving_detail", req, "FlowId", "SheetNo", "ItemId", "ItemSubno", "UnitNo", "UnitFactor", "OriginalPrice", "OriginalQty", "ActuralPrice", "ActuralQty", "SubAmt", "OldFlowId", "ProductDate", "SalePrice");
        }

        /// <summary>
        /// 由中间表生成配送退货收货单
        /// </summary>
        public virtual ReturnModel<MaPrInsertDeliveryReturnReceivingResp> InsertDeliveryReturnReceiving(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // Same GetRM call shape as InsertDeliveryReceiving, typed to
            // MaPrInsertDeliveryReturnReceivingResp.
            return GetDBHelper().GetRM<MaPrInsertDeliveryReturnReceivingResp>("ma_pr_insert_delivery_return_receiving", pars);
        }

        /// <summary>
        /// 审核配送退货收货单
        /// </summary>
        public virtual ReturnModel<string> ApproveDeliveryReturnReceiving(string operId, string sheetNo)
        {
            // Same parameter shape as the other approvals.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_delivery_return_receiving", pars);
        }

        /// <summary>
        /// 配送特价（按行版本增量）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetDeliveryspecPriceResp>> GetItemDeliverySpecPriceList(string rowVersion, string branchId)
        {
            // rowVersion and branchId are passed as given. InitItemDeliverySpecPriceList instead
            // turns a blank row version into "" and always sends an empty @BranchId.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = branchId },
            };
            return GetDBHelper().GetRMList<MaPrGetDeliveryspecPriceResp>(ProcessRMType.SqlStore, "ma_pr_get_deliveryspec_price", pars);
        }

        /// <summary>
        /// Copies the delivery special prices into the SQLite file at sqliteDbPath as table
        /// "DeliverySpecPrice".
        /// </summary>
        public void InitItemDeliverySpecPriceList(string sqliteDbPath, string rowVersion)
        {
            try
            {
                // A null or whitespace rowVersion becomes "". @BranchId is fixed to an empty
                // string because this method takes no branch argument.
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = string.IsNullOrWhiteSpace(rowVersion) ? "" : rowVersion },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = "" },
                };
                // Same procedure as GetItemDeliverySpecPriceList, read as a DataSet with
                // CommData.SQLTimeOut2 passed as the timeout.
                var result = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_deliveryspec_price", pars, CommData.SQLTimeOut2);
                // Only Tables[0] is copied; a result with null Data or no tables throws here and
                // goes to the catch.
                SqliteHelper.Create(sqliteDbPath, result.Data.Tables[0], "DeliverySpecPrice").InitDB();
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace under the Pda log type, then rethrows, so a
                // failed copy still reaches the caller.
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitItemDeliverySpecPriceList  :", "InitItemDeliverySpecPriceList ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }
    }
}
