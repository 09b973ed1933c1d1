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

namespace JalvaRen.Middleware.Data.MerchantAssistant.BillShareDI
{
    /// <summary>
    /// Shared bill (分享单据) data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsBillShareDI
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
        public static AbsBillShareDI Create(string CustId)
        {
            AbsBillShareDI di = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new BillShareXWZXDI(CustId);
            }
            else
            {
                di = new BillShareDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 分享的单据
        /// </summary>
        public virtual ReturnModel<DataSet> GetBillShare(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_bill_share", pars);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class BillShareDefaultDI : AbsBillShareDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class BillShareXWZXDI : AbsBillShareDI
    {
        public string CustId { get; set; }
        public BillShareXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
