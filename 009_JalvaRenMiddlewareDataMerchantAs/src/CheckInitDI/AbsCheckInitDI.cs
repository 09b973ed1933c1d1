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

namespace JalvaRen.Middleware.Data.MerchantAssistant.CheckInitDI
{
    /// <summary>
    /// Stocktaking batch (盘点批次) data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsCheckInitDI : ICheckInitDI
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
        public static AbsCheckInitDI Create(string CustId)
        {
            AbsCheckInitDI di = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new CheckInitXWZXDI(CustId);
            }
            else
            {
                di = new CheckInitDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 盘点批次
        /// </summary>
        public virtual ReturnModel<List<MaPrGetCheckInitResp>> GetCheckInit(string operId, string checkNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CheckNo", Value = checkNo },
            };
            return GetDBHelper().GetRMList<MaPrGetCheckInitResp>(ProcessRMType.SqlStore, "ma_pr_get_check_init", pars);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class CheckInitDefaultDI : AbsCheckInitDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class CheckInitXWZXDI : AbsCheckInitDI
    {
        public string CustId { get; set; }
        public CheckInitXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
