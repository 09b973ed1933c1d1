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

namespace JalvaRen.Middleware.Data.MerchantAssistant.BranchAreaDI
{
    /// <summary>
    /// Branch area (门店区域) data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsBranchAreaDI
    {
        /// <summary>
        /// Subclasses return the database of their edition.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }

        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsBranchAreaDI Create(string CustId)
        {
            AbsBranchAreaDI di = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new BranchAreaXWZXDI(CustId);
            }
            else
            {
                di = new BranchAreaDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 新增或修改门店区域
        /// </summary>
        public virtual ReturnModel<BranchInfoAreaDTO> InsertBranchArea(BranchInfoAreaReq req)
        {
            DbPars[] pars = BranchAreaPars(req);
            return GetDBHelper().GetRM<BranchInfoAreaDTO>("ma_pr_insert_branch_area", pars);
        }

        /// <summary>
        /// 门店区域列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetBranchAreaList(BranchInfoAreaReq req)
        {
            DbPars[] pars = BranchAreaPars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_branch_area_list", pars);
        }

        /// <summary>
        /// 门店区域明细
        /// </summary>
        public virtual ReturnModel<DataSet> GetBranchAreaDetail(BranchInfoAreaReq req)
        {
            DbPars[] pars = BranchAreaPars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_branch_area_detail", pars);
        }

        /// <summary>
        /// The parameters the branch-area procedures take from the request, built afresh on each call.
        /// </summary>
        private static DbPars[] BranchAreaPars(BranchInfoAreaReq req)
        {
            return new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchAreaNo", Value = req.BranchAreaNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchAreaName", Value = req.BranchAreaName },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Memo", Value = req.Memo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Branchnos", Value = req.Branchnos },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Operid", Value = req.Operid },
            };
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class BranchAreaDefaultDI : AbsBranchAreaDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class BranchAreaXWZXDI : AbsBranchAreaDI
    {
        public string CustId { get; set; }
        public BranchAreaXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
