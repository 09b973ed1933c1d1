/*
 * Serves stock data to the mobile client. The query and procedure methods build VarChar(500)
 * parameters from their arguments and run stored procedures or SQL statements on the database from
 * GetDBHelper, which is requested again for every statement shown here. Creating a sheet takes
 * three calls with the same sheet number: an Insert...Master call through the inherited InsertRow,
 * an Insert...Detail call that inserts each line separately, then the matching Insert call that
 * runs the ma_pr_insert_* procedure. Reads return typed lists through GetRMList or raw DataSets
 * through SelectSqlByDataSet. Three private helpers build the parameter sets that several
 * procedures share.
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

namespace JalvaRen.Middleware.Data.MerchantAssistant.StockDI
{
    /// <summary>
    /// Base for stock data access: stocktaking, fast stocktaking, pre-stocktaking shelf checks and
    /// the stock bills (use, damage, other). Create picks the subclass by product code, and every
    /// method runs on the database that subclass's GetDBHelper returns. The mobile sheets are
    /// first written to the ma_t_* staging tables, then the ma_pr_insert_* procedure turns them
    /// into documents.
    /// </summary>
    public class AbsStockDI : DeleteBaseDI
    {
        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsStockDI Create(string CustId)
        {
            // Each call returns a new instance, and the choice reads the product code from the
            // current system settings every time rather than caching it.
            AbsStockDI di = null;
            // Only code "15" uses CustId, building StockXWZXDI with it. Any other code, for
            // example "2", gets StockDefaultDI, and CustId is dropped.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new StockXWZXDI(CustId);
            }
            else
            {
                di = new StockDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 盘点单列表
        /// </summary>
        public virtual ReturnModel<List<MaPrGetStocktakingListResp>> GetStocktakingList(MaPrGetStocktakingListReq req)
        {
            // All four filters go as VarChar(500) strings exactly as the request holds them. Dates
            // are not parsed or reformatted here, so their format is whatever the procedure
            // accepts.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BeginDate", Value = req.BeginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@EndDate", Value = req.EndDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
            };
            // SqlStore runs the name as a stored procedure, and the result rows come back as a
            // list of MaPrGetStocktakingListResp inside the return model.
            return GetDBHelper().GetRMList<MaPrGetStocktakingListResp>(ProcessRMType.SqlStore, "ma_pr_get_stocktaking_list", pars);
        }

        /// <summary>
        /// 盘点单明细
        /// </summary>
        public virtual ReturnModel<List<MaPrGetStocktakingInfoResp>> GetStocktakingInfo(string sheetNo)
        {
            // This parameter is named @sheet_no, lower case with an underscore, unlike the
            // @SheetNo of the bill info procedures. Each name has to match the argument name its
            // own procedure declares.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            return GetDBHelper().GetRMList<MaPrGetStocktakingInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_stocktaking_info", pars);
        }

        /// <summary>
        /// 插入盘点单主表（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertStocktakingMaster(MaTStocktakingMasterReq req)
        {
            // The string list names the request fields passed to InsertRow along with the staging
            // table. InsertFastStocktakingMaster passes the same sixteen names separately, so a
            // field added for one master table has to be added to the other list by hand.
            return InsertRow("ma_t_stocktaking_master", req, "SheetNo", "BranchId", "BranchIdDb", "VoucherNo", "CustNo", "SupNo", "OrderType", "Discount", "RealAmt", "PaidAmt", "OperId", "OperDate", "OrderMan", "TotalAmt", "Memo", "UpFlag");
        }

        /// <summary>
        /// 插入盘点单明细（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertStocktakingDetail(List<MaTStocktakingDetailReq> detail)
        {
            // The column list and the VALUES list pair up by position, sixteen each. A column
            // added or moved must change both lists and the parameter array below together.
            string sql = @"INSERT INTO [ma_t_stocktaking_detail] ([FlowId],[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[OriginalPrice],[OriginalQty],[ActuralPrice],[ActuralQty],[SubAmt],[OldFlowId],[ProductDate],[SalePrice],[RecheckFlag],[CheckDate])
                         VALUES (@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@OriginalPrice,@OriginalQty,@ActuralPrice,@ActuralQty,@SubAmt,@OldFlowId,@ProductDate,@SalePrice,@RecheckFlag,@CheckDate)";
            // This starting result, with Data set to an empty string, is what a null or empty list
            // gets back, since no statement runs in either case.
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            if (detail == null)
            {
                return result;
            }
            foreach (var item in detail)
            {
                // Every value, including prices, quantities, the unit factor and dates, is sent as
                // VarChar(500). Conversion to each column's type is left to the database when the
                // row is inserted.
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@FlowId", Value = item.FlowId },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = item.SheetNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = item.ItemId },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubno", Value = item.ItemSubno },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitNo", Value = item.UnitNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitFactor", Value = item.UnitFactor },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OriginalPrice", Value = item.OriginalPrice },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OriginalQty", Value = item.OriginalQty },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ActuralPrice", Value = item.ActuralPrice },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ActuralQty", Value = item.ActuralQty },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SubAmt", Value = item.SubAmt },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OldFlowId", Value = item.OldFlowId },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ProductDate", Value = item.ProductDate },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SalePrice", Value = item.SalePrice },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RecheckFlag", Value = item.RecheckFlag },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CheckDate", Value = item.CheckDate },
                };
                // Each line is its own statement, and result is overwritten each time, so only the
                // last line's model is returned. With three lines, the results of the first two
                // are discarded.
                result = GetDBHelper().ProcessRM(ProcessRMType.SQL, sql, pars);
            }
            return result;
        }

        /// <summary>
        /// 由中间表生成盘点单
        /// </summary>
        public virtual ReturnModel<MaPrInsertStocktakingResp> InsertStocktaking(string sheetNo)
        {
            // sheetNo has to be the same number written into SheetNo on the master and detail rows
            // staged before this call.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // GetRM is called with the procedure name and no ProcessRMType, and gives one
            // MaPrInsertStocktakingResp rather than a list.
            return GetDBHelper().GetRM<MaPrInsertStocktakingResp>("ma_pr_insert_stocktaking", pars);
        }

        /// <summary>
        /// 快速盘点单列表
        /// </summary>
        public virtual ReturnModel<List<MaPrGetFaststocktakingListResp>> GetFaststocktakingList(MaPrGetFaststocktakingListReq req)
        {
            // The four filters, in the same order, match GetStocktakingList; only the procedure
            // differs.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BeginDate", Value = req.BeginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@EndDate", Value = req.EndDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
            };
            return GetDBHelper().GetRMList<MaPrGetFaststocktakingListResp>(ProcessRMType.SqlStore, "ma_pr_get_faststocktaking_list", pars);
        }

        /// <summary>
        /// 快速盘点单明细
        /// </summary>
        public virtual ReturnModel<List<MaPrGetFaststocktakingInfoResp>> GetFaststocktakingInfo(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // Fast stocktaking lines come back as MaPrGetFaststocktakingInfoResp, a different row
            // type from full stocktaking lines.
            return GetDBHelper().GetRMList<MaPrGetFaststocktakingInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_faststocktaking_info", pars);
        }

        /// <summary>
        /// 插入快速盘点主表（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertFastStocktakingMaster(MaTFastStocktakingMasterReq req)
        {
            // The same sixteen field names as InsertStocktakingMaster, written to the fast
            // stocktaking staging table instead.
            return InsertRow("ma_t_fast_stocktaking_master", req, "SheetNo", "BranchId", "BranchIdDb", "VoucherNo", "CustNo", "SupNo", "OrderType", "Discount", "RealAmt", "PaidAmt", "OperId", "OperDate", "OrderMan", "TotalAmt", "Memo", "UpFlag");
        }

        /// <summary>
        /// 插入快速盘点明细（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertFastStocktakingDetail(List<MaTFastStocktakingDetailReq> detail)
        {
            // Fast lines carry ten columns, paired by position with VALUES. They omit the original
            // price and quantity, subtotal, old flow id, product date and recheck flag that full
            // stocktaking lines have.
            string sql = @"INSERT INTO [ma_t_fast_stocktaking_detail] ([FlowId],[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[ActuralPrice],[ActuralQty],[SalePrice],[CheckDate])
                         VALUES (@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@ActuralPrice,@ActuralQty,@SalePrice,@CheckDate)";
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            // A null list returns the empty-Data result without touching the database. An empty
            // list returns it too, because the loop never runs.
            if (detail == null)
            {
                return result;
            }
            foreach (var item in detail)
            {
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@FlowId", Value = item.FlowId },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = item.SheetNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = item.ItemId },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubno", Value = item.ItemSubno },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitNo", Value = item.UnitNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitFactor", Value = item.UnitFactor },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ActuralPrice", Value = item.ActuralPrice },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ActuralQty", Value = item.ActuralQty },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SalePrice", Value = item.SalePrice },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CheckDate", Value = item.CheckDate },
                };
                // As with full stocktaking lines, each line is its own statement, and only the
                // last line's result is returned.
                result = GetDBHelper().ProcessRM(ProcessRMType.SQL, sql, pars);
            }
            return result;
        }

        /// <summary>
        /// 由中间表生成快速盘点单
        /// </summary>
        public virtual ReturnModel<MaPrInsertFastStocktakingResp> InsertFastStocktaking(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // Turns the staged fast stocktaking rows for sheetNo into a sheet. The master and
            // detail rows must be staged first.
            return GetDBHelper().GetRM<MaPrInsertFastStocktakingResp>("ma_pr_insert_fast_stocktaking", pars);
        }

        /// <summary>
        /// 审核快速盘点单
        /// </summary>
        public virtual ReturnModel<string> ApproveFastStocktaking(string operId, string sheetNo)
        {
            // Only the operator and sheet number are sent, both as strings, and ProcessRM returns
            // a status model with no rows.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_approve_fast_stocktaking", pars);
        }

        /// <summary>
        /// 预盘点单列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetPreCheckLists(PreStockCheckReq req)
        {
            // The list, detail and shelf reads send the same six parameters, so each procedure
            // receives SheetNo and ShelfNo even for a plain date-range list.
            DbPars[] pars = PreCheckPars(req);
            // The DataSet is returned as the procedure produced it; no table or column is read or
            // checked here.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_pre_check_list", pars);
        }

        /// <summary>
        /// 预盘点单明细
        /// </summary>
        public virtual ReturnModel<DataSet> GetPreCheckDetail(PreStockCheckReq req)
        {
            DbPars[] pars = PreCheckPars(req);
            // Same parameters as the list read. Only the procedure name selects detail rows
            // instead of sheet headers.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_pre_check_detail", pars);
        }

        /// <summary>
        /// 预盘点货架列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetPreCheckShelfList(PreStockCheckReq req)
        {
            DbPars[] pars = PreCheckPars(req);
            // Same six parameters again, sent to the shelf list procedure.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_pre_check_shelf_list", pars);
        }

        /// <summary>
        /// The parameters the pre-check list, detail and shelf procedures take from the request, built afresh on each call.
        /// </summary>
        private static DbPars[] PreCheckPars(PreStockCheckReq req)
        {
            return new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BeginDate", Value = req.BeginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@EndDate", Value = req.EndDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ShelfNo", Value = req.ShelfNo },
            };
        }

        /// <summary>
        /// 盘点时可引用的预盘点单列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetPreCheckListsWhenStockTaking(PreStockCheckWhenStockTakingReq req)
        {
            // The list, detail and shelf-update calls made during stocktaking share one parameter
            // set, which carries both PCSheetNo and SheetNo from the request.
            DbPars[] pars = PreCheckStockTakingPars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_pre_check_list_stocktaking", pars);
        }

        /// <summary>
        /// 盘点时引用预盘点单明细：第一张表为明细，第二张表第一格为新单号
        /// </summary>
        public virtual ReturnModel<DataSet> GetPreCheckDetailWhenStockTaking(PreStockCheckWhenStockTakingReq req)
        {
            DbPars[] pars = PreCheckStockTakingPars(req);
            // The table order described above is decided by the procedure; callers read the tables
            // by index, so a change there breaks them.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_pre_check_detail_stocktaking", pars);
        }

        /// <summary>
        /// 更新预盘点货架状态
        /// </summary>
        public virtual ReturnModel<string> UpdatePreCheckShelf(PreStockCheckWhenStockTakingReq req)
        {
            // The update goes through ProcessRM, so only a status model comes back, with no rows.
            // It uses the same five parameters as the two reads above.
            DbPars[] pars = PreCheckStockTakingPars(req);
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_update_pre_check_shelf", pars);
        }

        /// <summary>
        /// The parameters the pre-check procedures used while stocktaking take from the request, built afresh on each call.
        /// </summary>
        private static DbPars[] PreCheckStockTakingPars(PreStockCheckWhenStockTakingReq req)
        {
            // ReCheck is sent as a VarChar(500) string like the other four values, whatever type
            // the request holds it in.
            return new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PCSheetNo", Value = req.PCSheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ReCheck", Value = req.ReCheck },
            };
        }

        /// <summary>
        /// 插入预盘点主表（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertPreStockCheckMaster(PreStockCheckMaster req)
        {
            // The pre-check master list has eight names, including ShelfNo and ItemDptNo, and none
            // of the amount fields of the stocktaking masters.
            return InsertRow("ma_t_pre_check_master", req, "SheetNo", "BranchId", "OperId", "OperDate", "ShelfNo", "UpFlag", "Memo", "ItemDptNo");
        }

        /// <summary>
        /// 插入预盘点明细（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertPreStockCheckDetail(List<PreStockCheckDetail> detail)
        {
            // Eleven columns, paired by position with VALUES. Quantities are InitiallyQty and
            // ReplayQty instead of price and quantity pairs.
            string sql = @"INSERT INTO [ma_t_pre_check_detail] ([FlowId],[SheetNo],[ItemId],[ItemSubno],[UnitNo],[UnitFactor],[CheckMan],[LayerNo],[Memo],[InitiallyQty],[ReplayQty])
                         VALUES (@FlowId,@SheetNo,@ItemId,@ItemSubno,@UnitNo,@UnitFactor,@CheckMan,@LayerNo,@Memo,@InitiallyQty,@ReplayQty)";
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            // A null list returns the empty-Data result with no database call, the same as an
            // empty list.
            if (detail == null)
            {
                return result;
            }
            foreach (var item in detail)
            {
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@FlowId", Value = item.FlowId },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = item.SheetNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = item.ItemId },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubno", Value = item.ItemSubno },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitNo", Value = item.UnitNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitFactor", Value = item.UnitFactor },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CheckMan", Value = item.CheckMan },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@LayerNo", Value = item.LayerNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Memo", Value = item.Memo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@InitiallyQty", Value = item.InitiallyQty },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ReplayQty", Value = item.ReplayQty },
                };
                // Only the last line's result is returned, as in the other detail inserts.
                result = GetDBHelper().ProcessRM(ProcessRMType.SQL, sql, pars);
            }
            return result;
        }

        /// <summary>
        /// 由中间表生成预盘点单
        /// </summary>
        public virtual ReturnModel<MaPrInsertStocktakingResp> InsertPreStockCheck(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // The procedure's result is read into MaPrInsertStocktakingResp, the same response
            // type as full stocktaking.
            return GetDBHelper().GetRM<MaPrInsertStocktakingResp>("ma_pr_insert_pre_check", pars);
        }

        /// <summary>
        /// 领用单列表
        /// </summary>
        public virtual ReturnModel<DataSet> StockGetUseBillList(StockGetUseBillListReq req)
        {
            // BillListPars takes five strings by position. Swapping two arguments still compiles
            // and sends each value under the wrong name, so keep the order beginDate, endDate,
            // operId, sheetNo, branchNo.
            DbPars[] pars = BillListPars(req.BeginDate, req.EndDate, req.OperId, req.SheetNo, req.BranchNo);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_stock_get_use_bill_list", pars);
        }

        /// <summary>
        /// 领用单明细
        /// </summary>
        public virtual ReturnModel<DataSet> StockGetUseBillInfo(string sheetNo)
        {
            // The info procedures for use, report-bad and other bills take @SheetNo, while their
            // insert procedures take @sheet_no.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_stock_get_use_bill_info", pars);
        }

        /// <summary>
        /// 由销售中间表生成领用单，返回单号等
        /// </summary>
        public virtual ReturnModel<DataSet> StockInsertUseBill(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // The insert runs through SelectSqlByDataSet rather than ProcessRM, so the rows the
            // procedure selects reach the caller in a DataSet.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_stock_insert_use_bill", pars);
        }

        /// <summary>
        /// 报损单列表
        /// </summary>
        public virtual ReturnModel<DataSet> StockGetReportBadBillList(StockGetReportBadBillListReq req)
        {
            // The same five filters, in the same order, as the use bill list.
            DbPars[] pars = BillListPars(req.BeginDate, req.EndDate, req.OperId, req.SheetNo, req.BranchNo);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_stock_get_report_bad_bill_list", pars);
        }

        /// <summary>
        /// 报损单明细
        /// </summary>
        public virtual ReturnModel<DataSet> StockGetReportBadBillInfo(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            // Returns the DataSet unread, as StockGetUseBillInfo does.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_stock_get_report_bad_bill_info", pars);
        }

        /// <summary>
        /// 由销售中间表生成报损单
        /// </summary>
        public virtual ReturnModel<DataSet> StockInsertReportBadBill(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // As with the use bill insert, the procedure's selected rows come back as a DataSet
            // for the caller to read.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_stock_insert_report_bad_bill", pars);
        }

        /// <summary>
        /// 其他出入库单列表
        /// </summary>
        public virtual ReturnModel<DataSet> StockGetOtherBillList(StockGetOtherBillListReq req)
        {
            DbPars[] pars = BillListPars(req.BeginDate, req.EndDate, req.OperId, req.SheetNo, req.BranchNo);
            // The same five list filters, sent to the other-bill list procedure.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_stock_get_other_bill_list", pars);
        }

        /// <summary>
        /// 其他出入库单明细
        /// </summary>
        public virtual ReturnModel<DataSet> StockGetOtherBillInfo(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_stock_get_other_bill_info", pars);
        }

        /// <summary>
        /// 由销售中间表生成其他出入库单
        /// </summary>
        public virtual ReturnModel<DataSet> StockInsertOtherBill(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // The other-bill insert also runs through SelectSqlByDataSet, so its selected rows
            // come back as a DataSet.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_stock_insert_other_bill", pars);
        }

        /// <summary>
        /// 审核库存单据
        /// </summary>
        public virtual ReturnModel<string> StockApproveBill(StockApproveBillReq req)
        {
            // Only OperId and SheetNo are sent, with no bill type, and the same procedure is
            // called whichever bill kind the sheet belongs to.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_stock_approve_bill", pars);
        }

        /// <summary>
        /// 库存单据简表
        /// </summary>
        public virtual ReturnModel<DataSet> StockSheetBriefList(StockSheetBriefListReq req)
        {
            // SheetType and OrderType are the only filters; no date, operator or branch goes to
            // this procedure.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetType", Value = req.SheetType },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OrderType", Value = req.OrderType },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_stock_sheet_brief_list", pars);
        }

        /// <summary>
        /// The parameters the use, report-bad and other stock bill list procedures take, built afresh on each call.
        /// </summary>
        private static DbPars[] BillListPars(string beginDate, string endDate, string operId, string sheetNo, string branchNo)
        {
            // Used by the three bill list methods. The pre-check helpers above build separate
            // sets, one of which adds ShelfNo.
            return new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BeginDate", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@EndDate", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = branchNo },
            };
        }
    }
}
