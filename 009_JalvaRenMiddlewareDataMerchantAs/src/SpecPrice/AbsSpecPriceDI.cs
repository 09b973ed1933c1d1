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
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SpecPrice
{
    /// <summary>
    /// Branch special price data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsSpecPriceDI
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
        public static AbsSpecPriceDI Create(string CustId)
        {
            AbsSpecPriceDI di = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new SpecPriceXWZXDI(CustId);
            }
            else
            {
                di = new SpecPriceDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 门店特价
        /// </summary>
        public virtual ReturnModel<List<MaPrGetSpecPriceResp>> GetSpecPrice(string branchNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
            };
            return GetDBHelper().GetRMList<MaPrGetSpecPriceResp>(ProcessRMType.SqlStore, "ma_pr_get_spec_price", pars);
        }

        /// <summary>
        /// Copies the special prices of branchNo into the SQLite file at sqliteDbPath as table
        /// "SpecPrice".
        /// </summary>
        public void InitSpecPrice(string sqliteDbPath, string branchNo)
        {
            try
            {
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo ?? "" },
                };
                var result = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_spec_price", pars, CommData.SQLTimeOut2);
                SqliteHelper.Create(sqliteDbPath, result.Data.Tables[0], "SpecPrice").InitDB();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitSpecPrice  :", "InitSpecPrice ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class SpecPriceDefaultDI : AbsSpecPriceDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class SpecPriceXWZXDI : AbsSpecPriceDI
    {
        public string CustId { get; set; }
        public SpecPriceXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
