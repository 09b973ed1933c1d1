/*
 * Runs the fresh-produce processing wave stored procedures against a database that is chosen when
 * the object is created. Create reads the configured product code and returns a subclass. That
 * subclass's GetDBHelper returns either the default database or one located from a customer id.
 * Every query method builds the same eight parameters from the request with WavePars and runs its
 * procedure on the helper that GetDBHelper returns. The only state held is the customer id, and
 * GetDBHelper is called afresh on every method call.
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

namespace JalvaRen.Middleware.Data.MerchantAssistant.FreashPrBillWaveDI
{
    /// <summary>
    /// Picking waves (波次) of the fresh-produce processing bills. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsFreashPrBillWaveDI
    {
        /// <summary>
        /// Subclasses return the database of their edition.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            // A plain AbsFreashPrBillWaveDI has no database behind it, so the query methods are
            // only usable on an instance from Create or from a subclass.
            return null;
        }

        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsFreashPrBillWaveDI Create(string CustId)
        {
            AbsFreashPrBillWaveDI di = null;
            // This is an exact string match: only "15" selects the per-customer database, and any
            // other code, such as "015", falls to the default one.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                // CustId is only stored here; it is not looked up until GetDBHelper builds the
                // connection.
                di = new FreashPrBillWaveXWZXDI(CustId);
            }
            else
            {
                di = new FreashPrBillWaveDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 生鲜加工波次列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillWavelist(FreashPrBillWaveReq req)
        {
            // Each wave procedure receives the full set of eight parameters, whatever subset of
            // the request the caller filled in.
            DbPars[] pars = WavePars(req);
            // The procedure's result sets come back in a DataSet inside the helper's ReturnModel,
            // with no mapping to DTOs.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_wave_list", pars);
        }

        /// <summary>
        /// 波次明细
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillWaveDetail(FreashPrBillWaveReq req)
        {
            DbPars[] pars = WavePars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_wave_detail", pars);
        }

        /// <summary>
        /// 新增或修改波次
        /// </summary>
        public virtual ReturnModel<FreashPrBillWaveDTO> InsertFreashPrBillWave(FreashPrBillWaveReq req)
        {
            DbPars[] pars = WavePars(req);
            // Unlike the list queries, this maps the result into a single FreashPrBillWaveDTO
            // through GetRM, which takes no ProcessRMType argument.
            return GetDBHelper().GetRM<FreashPrBillWaveDTO>("ma_pr_insert_freashprbill_wave", pars);
        }

        /// <summary>
        /// 检查波次的新要货单
        /// </summary>
        public virtual ReturnModel<DataSet> GetfreashPrBillCheckNewRequestBill(FreashPrBillWaveReq req)
        {
            DbPars[] pars = WavePars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_freashprbill_check_new_request_bill", pars);
        }

        /// <summary>
        /// 把新要货单加入波次
        /// </summary>
        public virtual ReturnModel<List<FreashBillWaveDTO>> GetfreashPrBillAddNewRequestBill(FreashPrBillWaveReq req)
        {
            DbPars[] pars = WavePars(req);
            // The rows are mapped into a list of FreashBillWaveDTO instead of being returned as a
            // DataSet.
            return GetDBHelper().GetRMList<FreashBillWaveDTO>(ProcessRMType.SqlStore, "ma_pr_freashprbill_add_new_request_bill", pars);
        }

        /// <summary>
        /// 可选的波次
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillWaveListChoose(FreashPrBillWaveReq req)
        {
            DbPars[] pars = WavePars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_wave_list_choose", pars);
        }

        /// <summary>
        /// 商品是否已在波次中
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillItemCheck(FreashPrBillWaveReq req)
        {
            DbPars[] pars = WavePars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_item_check", pars);
        }

        /// <summary>
        /// 波次状态
        /// </summary>
        public virtual ReturnModel<DataSet> GetFreashPrBillWaveStatus(FreashPrBillWaveReq req)
        {
            DbPars[] pars = WavePars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_freashprbill_wave_status", pars);
        }

        /// <summary>
        /// The parameters every wave procedure takes from the request, built afresh on each call.
        /// </summary>
        private static DbPars[] WavePars(FreashPrBillWaveReq req)
        {
            // The array is built on every call, so no parameter object is shared between calls.
            // Each value is sent as VarChar of size 500 whatever the request field holds. The
            // parameter names must match those declared by the procedures.
            return new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveNo", Value = req.WaveNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@WaveName", Value = req.WaveName },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Memo", Value = req.Memo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemClsnos", Value = req.ItemClsnos },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@billstatus", Value = req.billstatus },
            };
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class FreashPrBillWaveDefaultDI : AbsFreashPrBillWaveDI
    {
        public override AbsHelper GetDBHelper()
        {
            // GetDBHelper is asked for again on every method call, because each base method calls
            // it rather than keeping a helper.
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class FreashPrBillWaveXWZXDI : AbsFreashPrBillWaveDI
    {
        /// <summary>
        /// Changing CustId after construction sends later calls to the database resolved for the
        /// new value, because GetDBHelper reads it on each call.
        /// </summary>
        public string CustId { get; set; }
        public FreashPrBillWaveXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is resolved from CustId on each call and then passed to
            // CreateXWZXDBHelper.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
