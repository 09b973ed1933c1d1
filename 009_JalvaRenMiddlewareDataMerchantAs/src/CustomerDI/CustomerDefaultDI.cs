/*
 * Customer data access on the default database. GetCustomerListQuery runs
 * ma_pr_get_customer_list_query with @row_version as its only parameter.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI
{
    public class CustomerDefaultDI : AbsCustomerDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        public override ReturnModel<DataSet> GetCustomerListQuery(MaPrGetCustomerListQueryReq req)
        {
            // Unlike the WX and XWZX variants, no @OperId is sent. RowVersion is passed as given,
            // without the blank-to-empty step that GetCustomerList applies.
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@row_version",Value=req.RowVersion}
                };
            return GetDBHelper().SelectSqlByDataSet(Common.Imp.Sys.ProcessRMType.SqlStore, "ma_pr_get_customer_list_query", p);
        }
    }
}
