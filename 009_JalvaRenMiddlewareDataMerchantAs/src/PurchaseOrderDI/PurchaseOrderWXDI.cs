/*
 * Supplies purchase-order data by calling stored procedures through the default database helper,
 * which each method gets fresh from GetDBHelper. The plan list passes the request's date range,
 * operator, customer and sheet number straight through and returns a DataSet. The order-info
 * lookup reads the configured product code to choose which parameters the procedure gets, then
 * maps the rows to a typed list.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI
{
    public class PurchaseOrderWXDI : AbsPurchaseOrderDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        /// <summary>
        /// Unlike the info lookup, no request field here is replaced with an empty string when it
        /// is blank.
        /// </summary>
        public override ReturnModel<DataSet> GetPurchaseOrderPlanList(GetPurchaseOrderPlanListReq req)
        {
            DbPars[] pars = new DbPars[] {
            new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value =req.BeginDate },
            new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value =req.EndDate },
            new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value =req.OperId },
            new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@cust_no", Value =req.CustNo },
            new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value =req.SheetNo }
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_purchase_orderplan_list", pars, "0");
        }

        public override ReturnModel<List<MaPrGetPurchaseOrderInfoResp>> GetPurchaseOrderInfo(MaPrGetPurchaseOrderInfoReq req)
        {
            DbPars[] pars = new DbPars[] { };
            //部分产品的单号不一样，需要区分处理
            string ProductCode = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
            // Products "19" and "21" send only @sheet_no, and any other code also sends
            // @sheet_type. In both branches a null or whitespace value becomes an empty string, so
            // a SheetNo of "  " is sent as "".
            if (ProductCode == "19" || ProductCode == "21")
            {
                pars = new DbPars[] {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value =string.IsNullOrWhiteSpace(req.SheetNo) ?"":req.SheetNo },
                };
            }
            else
            {
                pars = new DbPars[] {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value =string.IsNullOrWhiteSpace(req.SheetNo) ?"":req.SheetNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_type", Value =string.IsNullOrWhiteSpace(req.SheetType) ?"":req.SheetType }
                };
            }
            // Both branches call the same procedure, and only the number of parameters differs.
            return GetDBHelper().GetRMList<MaPrGetPurchaseOrderInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_purchase_order_info", pars);
        }
    }
}
