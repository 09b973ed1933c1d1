/*
 * Customer data access used for product codes not listed in AbsCustomerDI.Create. It reads the
 * default database and overrides GetCustomerListQuery to send both the row version and the
 * operator id to ma_pr_get_customer_list_query.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI
{
    public class CustomerWXDI : AbsCustomerDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        public override ReturnModel<DataSet> GetCustomerListQuery(MaPrGetCustomerListQueryReq req)
        {
            // Same two parameters as CustomerXWZXDI; the two classes differ only in the database
            // their GetDBHelper returns. RowVersion and OperId are passed as received, so null
            // values are not replaced here.
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@row_version",Value=req.RowVersion},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value=req.OperId}
                };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_customer_list_query", p);
        }   
    }
}
