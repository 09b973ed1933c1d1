/*
 * Wraps the stored procedures behind fresh-produce processing bills. Queries run at once and
 * return the procedures' result sets as DataSets. The insert and update steps for detail lines
 * only build a TransResp (a procedure name plus parameters) and run nothing. A caller collects
 * those steps in a list and hands it to ExecuteSqlStoreTrans, which runs them on the connection
 * string of the same database the queries use. The generic ERP calls let a caller look up a
 * procedure's parameter names and then run any named procedure.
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
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;

namespace JalvaRen.Middleware.Data.MerchantAssistant.FreashDI
{
    /// <summary>
    /// Fresh-produce processing bills (加工单): lists, picking and delivery details, purchase summaries and status, plus generic ERP procedure calls. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsFreashDI
    {
        /// <summary>
        /// Subclasses return the database of their edition.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            // The base has no database. Only FreashDefaultDI and FreashXWZXDI, the types Create
            // returns, supply one, so an AbsFreashDI built directly would throw
            // NullReferenceException on its first query.
            return null;
        }

        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsFreashDI Create(string CustId)
        {
            // The result is typed as the base so callers use one API whichever database is picked.
            AbsFreashDI di = null;
            // The product code is read from the global system settings on each Create call, so
            // objects made earlier keep the database they were given.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                // CustId is used only on this branch; the default branch ignores it.
                di = new FreashXWZXDI(CustId);
            }
            else
            {
                // Any code other than "15", including an empty one, falls through to the default
                // database.
                di = new FreashDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 生鲜加工单列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBill(GetFreashPrBillReq req)
        {
            // Dates travel as VarChar text, so the caller's string format reaches the procedure
            // unchanged.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@StartDate", Value = req.StartDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@EndDate", Value = req.EndDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
            };
            // The DataSet keeps the procedure's result sets as they come, so the table layout is
            // set by the procedure, not by a typed model.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill", pars);
        }

        /// <summary>
        /// 生鲜加工单的要货门店
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillBranch(GetFreashPrBillBranchReq req)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@StartDate", Value = req.StartDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@EndDate", Value = req.EndDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
            };
            // Same date range and branch as the bill list, minus the operator.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_branch", pars);
        }

        /// <summary>
        /// 生鲜加工单（波次）状态
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillStatus(GetFreashPrBillStatusReq req)
        {
            // Status is filtered by branch and wave, not by sheet number.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveNo", Value = req.WaveNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_status", pars);
        }

        /// <summary>
        /// 生鲜加工系统参数
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillSystemSet(UpdateFreashPrBillSystemSetReq req)
        {
            // Get and Update share SystemSetPars, so both procedures receive @SysVarId and
            // @SysVarValue, even when only reading.
            DbPars[] pars = SystemSetPars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_systemset", pars);
        }

        /// <summary>
        /// 修改生鲜加工系统参数
        /// </summary>
        public virtual ReturnModel<DataSet> UpdateFreashPrBillSystemSet(UpdateFreashPrBillSystemSetReq req)
        {
            // The update also goes through SelectSqlByDataSet, so any rows the procedure selects
            // come back as a DataSet rather than as a row count.
            DbPars[] pars = SystemSetPars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_update_freashprbill_systemset", pars);
        }

        /// <summary>
        /// The parameters the fresh-processing system-setting procedures take from the request, built afresh on each call.
        /// </summary>
        private static DbPars[] SystemSetPars(UpdateFreashPrBillSystemSetReq req)
        {
            // A new array is built on each call, so no DbPars instance is reused between calls.
            return new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SysVarId", Value = req.SysVarId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SysVarValue", Value = req.SysVarValue },
            };
        }

        /// <summary>
        /// 操作员可配送的门店
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillPsBranch(GetFreashPrBillPsBranchReq req)
        {
            // The operator id is the only filter for the branches returned.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_psbranch", pars);
        }

        /// <summary>
        /// 加工（收货）明细
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillPrDetail(GetFreashPrBillPrDetailReq req)
        {
            // The Pr, Pi and Ps detail queries take the same two parameters and differ only in the
            // procedure called.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_prdetail", pars);
        }

        /// <summary>
        /// 写一行加工（收货）明细的事务步骤
        /// </summary>
        public virtual TransResp GetInsertFreashPrBillPrDetailParms(InsertFreashPrBillPrDetailReq1 req)
        {
            // Quantities and prices are Decimal, and the flow id and count are Int. IndustryAmt,
            // TotalNetQty and OldSupNo are sent as VarChar, so their request values reach the
            // procedure as text.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@FlowId", Value = req.FlowId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupNo", Value = req.SupNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@Pcs", Value = req.Pcs },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@WeightQty", Value = req.WeightQty },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@TareQty", Value = req.TareQty },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@NetQty", Value = req.NetQty },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@ActuralPrice", Value = req.ActuralPrice },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@SubAmt", Value = req.SubAmt },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@Count", Value = req.Count },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PrStatus", Value = req.PrStatus },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveNo", Value = req.WaveNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@IndustryAmt", Value = req.IndustryAmt },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@TotalNetQty", Value = req.TotalNetQty },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OldSupNo", Value = req.OldSupNo },
            };
            // Nothing runs here. The write happens only when the list this step joins is passed to
            // ExecuteSqlStoreTrans.
            return new TransResp() { SqlStore = "ma_pr_insert_freashprbill_prdetail", Pamrs = pars };
        }

        /// <summary>
        /// 拣货明细
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillPiDetail(GetFreashPrBillPiDetailReq req)
        {
            // Picking details are read by sheet and item, like the processing and delivery
            // details.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_pidetail", pars);
        }

        /// <summary>
        /// 写一行拣货明细的事务步骤
        /// </summary>
        public virtual TransResp GetInsertFreashPrBillPiDetailParms(InsertFreashPrBillPiDetailReq1 req)
        {
            // Same shape as the processing-detail step, but without price, amount, status,
            // industry amount or old supplier. TotalNetQty is again VarChar.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@FlowId", Value = req.FlowId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupNo", Value = req.SupNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@Pcs", Value = req.Pcs },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@WeightQty", Value = req.WeightQty },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@TareQty", Value = req.TareQty },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@NetQty", Value = req.NetQty },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@Count", Value = req.Count },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveNo", Value = req.WaveNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@TotalNetQty", Value = req.TotalNetQty },
            };
            // Like the processing step, this only builds the call for a later transaction list.
            return new TransResp() { SqlStore = "ma_pr_insert_freashprbill_pidetail", Pamrs = pars };
        }

        /// <summary>
        /// 修改一行门店分货明细的事务步骤
        /// </summary>
        public virtual TransResp GetUpdateFreashPrBillBranchDetailParmList(UpdateFreashPrBillBranchDetailReq1 req)
        {
            // DeliverQty and Pcs are Decimal, while DistributeQty, billstatus and PsPrice go as
            // VarChar text.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@DistributeQty", Value = req.DistributeQty },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@DeliverQty", Value = req.DeliverQty },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@Count", Value = req.Count },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@FlowId", Value = req.FlowId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveNo", Value = req.WaveNo },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@Pcs", Value = req.Pcs },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@billstatus", Value = req.billstatus },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PsPrice", Value = req.PsPrice },
            };
            // Returned for the caller's transaction list, like the other detail steps.
            return new TransResp() { SqlStore = "ma_pr_update_freashprbill_branchdetail", Pamrs = pars };
        }

        /// <summary>
        /// 配送（分货）明细
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillPsDetail(GetFreashPrBillPsDetailReq req)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_psdetail", pars);
        }

        /// <summary>
        /// 采购汇总：第一张表为商品，第二张表为门店
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillPurchaseBill(GetFreashPrBillPurchaseBillReq req)
        {
            // The summary and its class breakdown share PurchaseBillPars, so both procedures get
            // the same seven filters from one request type.
            DbPars[] pars = PurchaseBillPars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_purchasebill", pars);
        }

        /// <summary>
        /// 采购汇总的商品分类
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillPurchaseBillCls(GetFreashPrBillPurchaseBillReq req)
        {
            // Same request and filters as the summary; only the procedure differs.
            DbPars[] pars = PurchaseBillPars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_purchasebill_cls", pars);
        }

        /// <summary>
        /// The parameters the purchase-summary procedures take from the request, built afresh on each call.
        /// </summary>
        private static DbPars[] PurchaseBillPars(GetFreashPrBillPurchaseBillReq req)
        {
            // All seven filters go as VarChar. Request properties are assigned as they are, with
            // no null-to-empty conversion of the kind GetDownStampNew applies.
            return new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PrStatus", Value = req.PrStatus },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ReStatus", Value = req.ReStatus },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = req.ItemNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemClsno", Value = req.ItemClsno },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveNo", Value = req.WaveNo },
            };
        }

        /// <summary>
        /// 生成的采购订单
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillPurchaseOrder(GetFreashPrBillPurchaseOrderReq req)
        {
            // Purchase orders and pick/delivery orders are both looked up by sheet, operator and
            // wave.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveNo", Value = req.WaveNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_purchaseorder", pars);
        }

        /// <summary>
        /// 生成的拣货/配送单
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillPipsOrder(GetFreashPrBillPipsOrderReq req)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveNo", Value = req.WaveNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_pipsorder", pars);
        }

        /// <summary>
        /// 生成加工（收货）单
        /// </summary>
        public virtual ReturnModel<DataSet> InsertFreashPrBillPr(InsertFreashPrBillPrReq req)
        {
            // Creating the processing bill runs immediately through SelectSqlByDataSet and is not
            // part of any ExecuteSqlStoreTrans list.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveNo", Value = req.WaveNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_insert_freashprbill_pr", pars);
        }

        /// <summary>
        /// 生成拣货/配送单
        /// </summary>
        public virtual ReturnModel<DataSet> InsertFreashPrBillPips(InsertFreashPrBillPipsReq req)
        {
            // Same parameters as InsertFreashPrBillPr, plus billstatus.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveNo", Value = req.WaveNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@billstatus", Value = req.billstatus },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_insert_freashprbill_pips", pars);
        }

        /// <summary>
        /// 成品率报表
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillCpReport(GetFreashPrBillCpReportReq req)
        {
            // The yield report for one bill is selected by sheet number alone.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_cpreport", pars);
        }

        /// <summary>
        /// 成品率报表列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillCpReportList(GetFreashPrBillCpReportListReq req)
        {
            // The procedure is called with an empty parameter array.
            DbPars[] pars = {
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_cpreport_list", pars);
        }

        /// <summary>
        /// 成品率报表单据
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillCpReportBill(GetFreashPrBillCpReportBillReq req)
        {
            // Report bills are filtered by branch only.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_cpreport_bill", pars);
        }

        /// <summary>
        /// 修改生鲜加工单状态
        /// </summary>
        public virtual ReturnModel<DataSet> UpdateFreashPrBillStatus(UpdateFreashPrBillStatusReq req)
        {
            // All five values, including BillNos, are each sent as one VarChar(500) string.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@billstatus", Value = req.billstatus },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ApproveBill", Value = req.ApproveBill },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BillNos", Value = req.BillNos },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_update_freashprbill_status", pars);
        }

        /// <summary>
        /// Runs the named ERP procedure with the given parameters and returns its result sets.
        /// isExecLongTime "1" uses the long SQL time-out.
        /// </summary>
        public ReturnModel<DataSet> RunErpProcedureCommonFunc(string proName, DbPars[] pars, string isExecLongTime = "0")
        {
            // isExecLongTime goes through as the fourth SelectSqlByDataSet argument, the slot
            // InitCustpriceList fills with CommData.SQLTimeOut2. The pars names must match the
            // procedure's own; GetErpProcedureParamsBySysColumns can supply them.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, proName, pars, isExecLongTime);
        }

        /// <summary>
        /// Runs the named ERP procedure; outs receives the values of its output parameters in
        /// order.
        /// </summary>
        public ReturnModel<string> RunErpProcedureCommonFuncWithMsg(string proName, DbPars[] pars, ref object[] outs)
        {
            // The returned ReturnModel<string> and the filled outs array both come straight from
            // ProcessRM.
            return GetDBHelper().ProcessRM(proName, pars, ref outs);
        }

        /// <summary>
        /// Parameter names (with "@") of the named procedure, in declaration order, read from
        /// sys.parameters.
        /// </summary>
        public List<string> GetErpProcedureParamsBySysColumns(string proName)
        {
            // NVarChar matches the nvarchar name that object_id takes.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.NVarChar, Size = 500, ParameterName = "@ProName", Value = proName },
            };
            // ProcessRMType.SQL runs this text as a query, not as a procedure. object_id gives
            // NULL for an unknown name, so no rows match and the list is empty. Example: a
            // procedure declared with (@SheetNo, @OperId) yields ["@SheetNo", "@OperId"].
            var rm = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SQL, "select name from sys.parameters where object_id = object_id(@ProName) order by parameter_id", pars);
            // A null result or null Data gives null rather than an empty list, so callers must
            // handle both.
            return rm?.Data?.Tables[0]?.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }

        /// <summary>
        /// Runs the steps in one transaction on this edition's database.
        /// </summary>
        public void ExecuteSqlStoreTrans(List<TransResp> list)
        {
            // Taking GetDBHelper().ConnStr keeps the transaction on the same database as this
            // object's queries, including the CustId-specific one.
            ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans1(list);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class FreashDefaultDI : AbsFreashDI
    {
        public override AbsHelper GetDBHelper()
        {
            // The helper is requested again on each call, not cached on the object.
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class FreashXWZXDI : AbsFreashDI
    {
        public string CustId { get; set; }
        /// <summary>
        /// CustId is stored for GetDBHelper, which reads it on every query.
        /// </summary>
        public FreashXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is looked up from CustId on every call, because each method
            // calls GetDBHelper once.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
