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

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipIntegralPayDI
{
    /// <summary>
    /// Member points payment data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsVipIntegralPayDI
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
        public static AbsVipIntegralPayDI Create(string CustId)
        {
            AbsVipIntegralPayDI di = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new VipIntegralPayXWZXDI(CustId);
            }
            else
            {
                di = new VipIntegralPayDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 会员积分支付
        /// </summary>
        public virtual ReturnModel<string> InsertVipIntegralPay(MaPrVipIntegralPayReq req)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CardNo", Value = req.CardNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CashierNo", Value = req.CashierNo },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@DeductJf", Value = req.DeductJf },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OrderNo", Value = req.OrderNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SaleWay", Value = req.SaleWay },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@SaleAmount", Value = req.SaleAmount },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@PayAmount", Value = req.PayAmount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@IsHqFlag", Value = req.IsHqFlag },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_insert_vip_integral_pay", pars);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class VipIntegralPayDefaultDI : AbsVipIntegralPayDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class VipIntegralPayXWZXDI : AbsVipIntegralPayDI
    {
        public string CustId { get; set; }
        public VipIntegralPayXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
