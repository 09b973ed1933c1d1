/*
 * Approves purchase orders and lists purchase-order plans through stored procedures on the default
 * database helper. Approval runs its procedure through a transaction helper built from that
 * helper's connection string and then returns a success model. The plan list queries the database
 * directly and returns a DataSet.
 */
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI
{
    public class PurchaseOrderYSZYDI : AbsPurchaseOrderDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        public override ReturnModel<string> ApprovePurchaseOrder(string operId, string sheetNo)
        {

            DbPars[] pars = new DbPars[] {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value =string.IsNullOrWhiteSpace(operId) ?"":operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value =string.IsNullOrWhiteSpace(sheetNo) ?"":sheetNo },
            };

            ReturnModel<string> tr = new ReturnModel<string>();

            // A new transaction helper is made on each call. The dictionary maps the one procedure
            // name to its parameters, so ProcessTrans is given just that procedure.
            ProcessTransHelper pth = ProcessTransHelper.Create(GetDBHelper().ConnStr);

            pth.ProcessTrans(new Dictionary<string, DbPars[]>
            {
                { "ma_pr_approve_purchase_order",pars }
            });

            // The result is built from fixed values: the success markers, the "成功" messages, this
            // type's name and the method name taken by reflection, and counts of 1.
            return tr.SuccessResult1()
                .SuccessResult2("成功")
                .SuccessResult3("成功")
                .SuccessResult4(GetType().ToString(), MethodInfo.GetCurrentMethod().Name)
                .SuccessResult5(1)//插入多少行
                .SuccessResult6(1);//修改全是1 
        }

        public override ReturnModel<DataSet> GetPurchaseOrderPlanList(GetPurchaseOrderPlanListReq req)
        {
            DbPars[] pars = new DbPars[] {
            new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value =req.BeginDate },
            new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value =req.EndDate },
            new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value =req.OperId },
            new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value =req.SheetNo }
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_purchase_orderplan_list", pars, "0");
        }
    }
}
