/*
 * Chooses a database helper from the product configuration and runs two payable-list stored
 * procedures through it. Create returns a subclass, and each query calls that subclass's
 * GetDBHelper before it runs.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.PaymentDI
{
    public class AbsGetPaymentListDI
    {
        public static AbsGetPaymentListDI Create(String CustId)
        {
            AbsGetPaymentListDI diObj = null;
            // Product code "15" selects the per-customer helper, which uses CustId; any other code
            // uses the default helper and ignores CustId.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                diObj = new GetPaymentListXWZXDI(CustId);
            }
            else
            {
                diObj = new GetPaymentListDefaultDI();
            }
            return diObj;
        }
        /// <summary>
        /// Returns null here, so the queries work only on instances from Create, whose subclasses
        /// override it.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }

        /// <summary>
        /// 获取应付账列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPaymentListResp>> GetPaymentList(MaPrGetPaymentListReq req)
        {
            DbPars[] dbpars = new DbPars[] { };
            return GetDBHelper().GetRMList<MaPrGetPaymentListResp>(ProcessRMType.SqlStore, "ma_pr_get_payment_list", dbpars);
        }

        /// <summary>
        /// 获取应付账列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataSet> GetPaymentListsPay(GetPaymentListsPayReq req)
        {
            DbPars[] dbpars = new DbPars[] { };
            // Unlike GetPaymentList, this returns the untyped DataSet instead of a list of typed
            // rows.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_payment_lists_pay", dbpars,"0");
        }
    }
}
