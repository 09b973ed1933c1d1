/*
 * Reads and writes member, member-type, counter and top-up package data through stored procedures,
 * one procedure per method. Create reads the product code and returns a subclass, and each call
 * asks that subclass's GetDBHelper for the database at the moment of the call. Most methods build
 * a parameter array from the request and return the procedure's result set as a DataSet through
 * SelectSqlByDataSet, the insert procedures included. GetPosVipDetail works differently: it maps
 * the result onto MaPrGetPosVipDetailResp with GetRM and passes two output parameters back through
 * a ref array.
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

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipInfoDI
{
    /// <summary>
    /// Member and counter (专柜) data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsVipInfoDI
    {
        /// <summary>
        /// Subclasses return the database of their edition.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            // Create only builds the two subclasses below, both of which override this. Every data
            // method uses the result without a null check.
            return null;
        }

        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsVipInfoDI Create(string CustId)
        {
            AbsVipInfoDI di = null;
            // Any product code other than "15", including a missing one, gives the default
            // database, and CustId is then not used.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new VipInfoXWZXDI(CustId);
            }
            else
            {
                di = new VipInfoDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 新增会员
        /// </summary>
        public virtual ReturnModel<DataSet> InsertVipInfo(InsertVipInfoReq req)
        {
            // Every field, the birth date included, is sent as VarChar(500), so any type
            // conversion is left to the procedure.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CardId", Value = req.CardId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@MobilePhone", Value = req.MobilePhone },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@VipName", Value = req.VipName },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@VipSex", Value = req.VipSex },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@VipBirthDate", Value = req.VipBirthDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CardType", Value = req.CardType },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CashNo", Value = req.CashNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Memo", Value = req.Memo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CurBranchId", Value = req.CurBranchId },
            };
            // Going through SelectSqlByDataSet means whatever rows the insert procedure selects
            // reach the caller as a DataSet.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_insert_vip_info", pars);
        }

        /// <summary>
        /// 会员详情
        /// </summary>
        public virtual ReturnModel<DataSet> GetVipDetail(GetVipDetailReq req)
        {
            // CardId and CardType are the only lookup inputs.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CardId", Value = req.CardId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CardType", Value = req.CardType },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_vip_detail", pars);
        }

        /// <summary>
        /// 会员类型
        /// </summary>
        public virtual ReturnModel<DataSet> GetVipType(GetVipTypeReq req)
        {
            DbPars[] pars = {
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_vip_type", pars);
        }

        /// <summary>
        /// 会员列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetVipList(GetVipListReq req)
        {
            // VipNo is the only filter passed to the list procedure.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@VipNo", Value = req.VipNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_vip_list", pars);
        }

        /// <summary>
        /// 专柜列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetCounterList(GetCounterListReq req)
        {
            DbPars[] pars = {
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_counter_list", pars);
        }

        /// <summary>
        /// 专柜详情
        /// </summary>
        public virtual ReturnModel<DataSet> GetCounterDetail(GetCounterDetailReq req)
        {
            // CounterNo alone identifies the counter.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CounterNo", Value = req.CounterNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_counter_detail", pars);
        }

        /// <summary>
        /// 新增或修改专柜
        /// </summary>
        public virtual ReturnModel<DataSet> InsertCounterInfo(InsertCounterInfoReq req)
        {
            // All six counter fields are passed as VarChar(500) as they arrive; nothing here
            // checks them.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CounterNo", Value = req.CounterNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CounterName", Value = req.CounterName },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CounterManager", Value = req.CounterManager },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CounterTel", Value = req.CounterTel },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CounterOperator", Value = req.CounterOperator },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CounterItem", Value = req.CounterItem },
            };
            // Like the member insert, the result comes back as a DataSet of whatever the procedure
            // selects.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_insert_counter_info", pars);
        }

        /// <summary>
        /// 专柜商品
        /// </summary>
        public virtual ReturnModel<DataSet> GetCounterItemList(GetCounterItemListReq req)
        {
            // PageIndex and PageSize are sent as VarChar, not as integers; BranchNo is passed
            // alongside CounterNo.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CounterNo", Value = req.CounterNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PageIndex", Value = req.PageIndex },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PageSize", Value = req.PageSize },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_counter_item_list", pars);
        }

        /// <summary>
        /// 操作员的专柜权限
        /// </summary>
        public virtual ReturnModel<DataSet> GetCounterGrant(GetCounterGrantReq req)
        {
            // The grant is looked up for the pair of CounterNo and OperId, so both are sent.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CounterNo", Value = req.CounterNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_counter_grant", pars);
        }

        /// <summary>
        /// 会员充值套餐
        /// </summary>
        public virtual ReturnModel<DataSet> GetVipCzSuit()
        {
            // This method takes no request, and the procedure gets an empty parameter array.
            DbPars[] pars = {
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_vip_czsuit", pars);
        }

        /// <summary>
        /// POS member lookup. outParams receives the procedure's two output values (result flag
        /// and message).
        /// </summary>
        public ReturnModel<MaPrGetPosVipDetailResp> GetPosVipDetail(string vipNo, ref object[] outParams)
        {
            // A null vipNo is sent as an empty string. @ret (VarChar 255) and @msg (VarChar 500)
            // are output parameters and follow the input in this order.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@vip_no", Value = vipNo ?? "" },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, Direction = ParameterDirection.Output, ParameterName = "@ret", Value = "" },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, Direction = ParameterDirection.Output, ParameterName = "@msg", Value = "" },
            };
            // A null or too-short array is replaced by a new two-element array, and through ref
            // the caller sees the new one. Example: passing new object[1] gives back a fresh
            // object[2], while an array of length 3 is kept as is.
            if (outParams == null || outParams.Length < 2)
            {
                outParams = new object[2];
            }
            // GetRM runs the procedure on the edition database and maps its rows onto
            // MaPrGetPosVipDetailResp.
            return GetDBHelper().GetRM<MaPrGetPosVipDetailResp>("ma_pr_get_pos_vip_detail", pars, ref outParams);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class VipInfoDefaultDI : AbsVipInfoDI
    {
        public override AbsHelper GetDBHelper()
        {
            // CreateDefaultDBHelper is called on every GetDBHelper call; this class holds no
            // state.
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class VipInfoXWZXDI : AbsVipInfoDI
    {
        /// <summary>
        /// Because GetDBHelper reads this on every call, changing it after construction changes the
        /// database used by later calls.
        /// </summary>
        public string CustId { get; set; }
        public VipInfoXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is looked up from CustId on each call, not cached.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
